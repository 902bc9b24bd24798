// Stand-in for DOTween Pro's DOTweenAnimation, the tweening library: a small working replacement, not the real
// library. It tweens the Text on its object from its text to endValueString over scaled frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public float duration = 1f;
		public float delay;
		public string endValueString = "";
		public bool autoPlay = true;	// CreateTween plays at once
		public bool autoKill = true;	// a finished tween is gone, so DORewind no longer touches the text
		public int loops = 1;		// -1 repeats for ever

		bool m_bCreated;
		bool m_bPlaying;
		float m_fElapsed;
		int m_nLoop;
		Text m_Text;
		string m_sStart;
		string m_sEnd;
		bool m_bNumbers;
		double m_dStart;
		double m_dEnd;
		string m_sFormat;

		// Builds the tween from the text as it is now to endValueString.
		public void CreateTween()
		{
			m_Text = GetComponent<Text>();
			m_sStart = m_Text != null ? m_Text.text : null;
			m_sEnd = endValueString;
			m_fElapsed = 0f;
			m_nLoop = 0;
			m_bCreated = true;
			m_bPlaying = autoPlay;
			// An empty start counts up from 0.
			string s = string.IsNullOrEmpty(m_sStart) ? "0" : m_sStart;
			m_bNumbers = Number(s, out m_dStart) & Number(m_sEnd, out m_dEnd);
			int nDot = m_sEnd.IndexOf('.');
			m_sFormat = s.IndexOf('.') < 0 && nDot < 0 ? "0" : "F" + Math.Max(1, nDot < 0 ? 0 : m_sEnd.Length - nDot - 1);
		}

		static bool Number(string s, out double d)
		{
			return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		public void DOPlay()
		{
			if (!m_bCreated) CreateTween();
			m_bPlaying = true;
		}

		// Stops the tween and puts the start text back.
		public void DORewind()
		{
			if (!m_bCreated) return;
			m_bPlaying = false;
			m_fElapsed = 0f;
			m_nLoop = 0;
			SetText(m_sStart);
		}

		public void DOKill()
		{
			m_bCreated = false;
			m_bPlaying = false;
		}

		void SetText(string s)
		{
			if (m_Text != null && s != null) m_Text.text = s;
		}

		// DOTween moves its tweens on its own loop, whether or not their objects are active.
		static DOTweenAnimation()
		{
			Engine.FrameHooks += () => Engine.objects.ForEach(go => Array.ForEach(go.GetComponents<DOTweenAnimation>(), a => a.Advance()));
		}

		void Advance()
		{
			if (!m_bPlaying) return;
			m_fElapsed += Time.deltaTime;
			if (m_fElapsed < delay) return;
			float t = duration > 0f ? (m_fElapsed - delay) / duration : 1f;
			if (t < 1f)
			{
				if (m_bNumbers) SetText((m_dStart + (m_dEnd - m_dStart) * t).ToString(m_sFormat, CultureInfo.InvariantCulture));
				return;
			}
			m_nLoop++;
			if (loops < 0 || m_nLoop < loops)
			{
				m_fElapsed = delay;
				SetText(m_sStart);
				return;
			}
			SetText(m_sEnd);
			m_bPlaying = false;
			if (autoKill) m_bCreated = false;
		}
	}
}
