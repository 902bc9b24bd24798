// Stand-in for iTween, the tweening library: a small working replacement, not the real library. MoveTo and
// RotateTo with the keys the game's scripts pass, run over scaled frames by a component on the moved object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring,
		easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack
	}

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate }

	Kind m_eKind;
	string m_sName;
	bool m_bLocal;
	bool m_bDone;
	bool m_bRunning;
	float m_fTime = 1f;
	float m_fDelay;
	float m_fElapsed;
	EaseType m_eEase = EaseType.linear;
	LoopType m_eLoop = LoopType.none;
	object m_Target;		// Vector3 or Transform from "position" / "rotation", or null
	float?[] m_Axes = new float?[3];	// "x", "y", "z"
	bool[] m_Mask = new bool[3];	// the axes the tween drives
	Vector3 m_vFrom;
	Vector3 m_vTo;
	string m_sOnComplete;
	GameObject m_OnCompleteTarget;
	object m_OnCompleteParams;

	// Key/value pairs into a table whose keys match without regard to case.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: an odd number of arguments");
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }

	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }

	// Stops every tween on the object; no oncomplete is sent.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.Halt();
	}

	// Stops the tweens of that name on every object.
	public static void StopByName(string name)
	{
		foreach (GameObject go in Engine.objects) StopByName(go, name);
	}

	// Stops the tweens of that name on the object.
	public static void StopByName(GameObject target, string name)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>())
		{
			if (t.m_sName == name) t.Halt();
		}
	}

	static void Launch(GameObject go, Hashtable args, Kind kind)
	{
		if (go == null) { Debug.LogError("iTween: no target object"); return; }
		Dictionary<string, object> a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in args) a[e.Key.ToString()] = e.Value;
		// A new tween of the same kind replaces the one running on the object.
		foreach (iTween old in go.GetComponents<iTween>())
		{
			if (old.m_eKind == kind) old.Halt();
		}
		iTween t = go.AddComponent<iTween>();
		t.m_eKind = kind;
		object v;
		t.m_sName = a.TryGetValue("name", out v) && v != null ? v.ToString() : null;
		t.m_bLocal = a.TryGetValue("islocal", out v) && Convert.ToBoolean(v, CultureInfo.InvariantCulture);
		if (a.TryGetValue("time", out v)) t.m_fTime = ToFloat(v);
		if (a.TryGetValue("delay", out v)) t.m_fDelay = ToFloat(v);
		if (a.TryGetValue("easetype", out v)) t.m_eEase = Parse(v, EaseType.linear);
		if (a.TryGetValue("looptype", out v)) t.m_eLoop = Parse(v, LoopType.none);
		a.TryGetValue(kind == Kind.Move ? "position" : "rotation", out t.m_Target);
		string[] axes = { "x", "y", "z" };
		for (int i = 0; i < 3; i++)
		{
			if (a.TryGetValue(axes[i], out v)) t.m_Axes[i] = ToFloat(v);
			t.m_Mask[i] = t.m_Target != null || t.m_Axes[i].HasValue;
		}
		if (a.TryGetValue("oncomplete", out v) && v != null) t.m_sOnComplete = v.ToString();
		if (a.TryGetValue("oncompletetarget", out v)) t.m_OnCompleteTarget = v as GameObject;
		if (a.TryGetValue("oncompleteparams", out v)) t.m_OnCompleteParams = v;
	}

	static float ToFloat(object v) { return Convert.ToSingle(v, CultureInfo.InvariantCulture); }

	static T Parse<T>(object v, T fallback) where T : struct
	{
		if (v is T) return (T)v;
		T r;
		if (v != null && Enum.TryParse<T>(v.ToString(), true, out r)) return r;
		Debug.LogWarning("iTween: unknown " + typeof(T).Name + " " + v);
		return fallback;
	}

	void Halt()
	{
		m_bDone = true;
		Destroy(this);
	}

	Vector3 Current()
	{
		if (m_eKind == Kind.Move) return m_bLocal ? transform.localPosition : transform.position;
		return m_bLocal ? transform.localEulerAngles : transform.eulerAngles;
	}

	// Writes only the driven axes, so a tween of one axis leaves the others as they are.
	void Apply(Vector3 v)
	{
		Vector3 c = Current();
		if (m_Mask[0]) c.x = v.x;
		if (m_Mask[1]) c.y = v.y;
		if (m_Mask[2]) c.z = v.z;
		if (m_eKind == Kind.Move)
		{
			if (m_bLocal) transform.localPosition = c;
			else transform.position = c;
		}
		else if (m_bLocal) transform.localEulerAngles = c;
		else transform.eulerAngles = c;
	}

	// The start is where the object is when the delay has passed.
	void Begin()
	{
		m_vFrom = Current();
		Vector3 to = m_vFrom;
		Transform tr = m_Target as Transform;
		if (tr != null) to = m_eKind == Kind.Move ? (m_bLocal ? tr.localPosition : tr.position) : (m_bLocal ? tr.localEulerAngles : tr.eulerAngles);
		else if (m_Target is Vector3) to = (Vector3)m_Target;
		if (m_Axes[0].HasValue) to.x = m_Axes[0].Value;
		if (m_Axes[1].HasValue) to.y = m_Axes[1].Value;
		if (m_Axes[2].HasValue) to.z = m_Axes[2].Value;
		if (m_eKind == Kind.Rotate)
		{
			// The shortest way round on each axis.
			to = new Vector3(m_vFrom.x + Mathf.DeltaAngle(m_vFrom.x, to.x), m_vFrom.y + Mathf.DeltaAngle(m_vFrom.y, to.y), m_vFrom.z + Mathf.DeltaAngle(m_vFrom.z, to.z));
		}
		m_vTo = to;
	}

	void Update()
	{
		if (m_bDone) return;
		m_fElapsed += Time.deltaTime;
		if (m_fElapsed < m_fDelay) return;
		if (!m_bRunning)
		{
			m_bRunning = true;
			Begin();
		}
		float t = m_fTime > 0f ? (m_fElapsed - m_fDelay) / m_fTime : 1f;
		if (t < 1f)
		{
			Apply(m_vFrom + (m_vTo - m_vFrom) * Ease(m_eEase, t));
			return;
		}
		Apply(m_vTo);
		if (m_eLoop != LoopType.none)
		{
			if (m_eLoop == LoopType.pingPong)
			{
				Vector3 v = m_vFrom;
				m_vFrom = m_vTo;
				m_vTo = v;
			}
			m_fElapsed = m_fDelay = 0f;
			return;
		}
		Halt();
		if (m_sOnComplete == null) return;
		GameObject target = m_OnCompleteTarget != null ? m_OnCompleteTarget : gameObject;
		if (target != null) target.SendMessage(m_sOnComplete, m_OnCompleteParams, SendMessageOptions.DontRequireReceiver);
	}

	// 0 at the start and 1 at the end; back and spring go past the target on the way.
	static float Ease(EaseType e, float t)
	{
		string n = e.ToString();
		if (e == EaseType.linear) return t;
		if (e == EaseType.spring) return 1f - Mathf.Cos(4.5f * Mathf.PI * t) * (float)Math.Exp(-6f * t);
		string curve = n.Replace("easeInOut", "").Replace("easeIn", "").Replace("easeOut", "");
		if (n.StartsWith("easeInOut")) return t < 0.5f ? In(curve, 2f * t) / 2f : 1f - In(curve, 2f - 2f * t) / 2f;
		if (n.StartsWith("easeIn")) return In(curve, t);
		return 1f - In(curve, 1f - t);
	}

	static float In(string curve, float t)
	{
		switch (curve)
		{
			case "Quad": return t * t;
			case "Cubic": return t * t * t;
			case "Quart": return t * t * t * t;
			case "Quint": return t * t * t * t * t;
			case "Sine": return 1f - Mathf.Cos(t * Mathf.PI / 2f);
			case "Expo": return t <= 0f ? 0f : (float)Math.Pow(2, 10 * (t - 1));
			case "Circ": return 1f - Mathf.Sqrt(1f - t * t);
			case "Back": return t * t * (2.70158f * t - 1.70158f);
			case "Bounce": return 1f - OutBounce(1f - t);
		}
		return t;
	}

	static float OutBounce(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
