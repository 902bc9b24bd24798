/*
 * Shows a row of power segments by swapping each Image's sprite between an empty and a filled one,
 * chosen by POWERGAUGEIMAGESTATE. It fades the whole group out through a CanvasGroup. ResetGauge
 * empties every segment, SetPowerAllGauge fills a prefix up to a level, and SetPowerGauge fills
 * one more segment without clearing the rest. FadeAnimation restarts a self-chaining Fading
 * coroutine that lowers alpha until the group hides.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using UnityEngine.UI;

public class PowerGauge : MonoBehaviour
{
	/// <summary>
	/// The values double as indexes into m_usPowerGauge, which needs at least two sprites: empty,
	/// then filled.
	/// </summary>
	public enum POWERGAUGEIMAGESTATE
	{
		NO          =0, 
		FILL        =1
	}
	
	public Image[] m_uiPowerGauge;		
	public Sprite[] m_usPowerGauge;

	/// <summary>
	/// -1 means no segment is selected.
	/// </summary>
	public int m_nSelectPower = -1;

	public CanvasGroup m_CanvasGroup;
	public float m_FadeSpeed = 0.05f;

	void Awake ()
	{
		ResetGauge();
	}

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void ResetGauge()
	{
		m_nSelectPower = -1 ;

		if(m_uiPowerGauge != null)
		{
			if(m_uiPowerGauge.Length > 0)
			{
				for(int i = 0 ; i < m_uiPowerGauge.Length ; ++i)
				{
					m_uiPowerGauge[i].sprite = m_usPowerGauge[(int)POWERGAUGEIMAGESTATE.NO];
				}
			}
			else
			{
				Debug.Log("m_uiPowerGauge.Length : 0" );
			}


		}
		else
		{
			Debug.Log("m_uiPowerGauge : null" );
		}
	}

	public void SetPowerAllGauge(int nPower)
	{
		// Accepts levels 0 to 9 only; anything else logs and leaves the gauge unchanged.
		if(0 > nPower || 9 < nPower)
		{
			Debug.LogError(string.Format("SetPowerAllGauge - nPower : {0},",nPower));				
			return;
		}

		m_nSelectPower = nPower;

		if(m_uiPowerGauge != null)
		{
			if(m_uiPowerGauge.Length > 0)
			{
				for(int i = 0 ; i < m_uiPowerGauge.Length ; ++i)
				{
					// Fills segments 0 through nPower inclusive, so nPower 3 lights four segments
					// and empties the rest.
					if(m_nSelectPower >= i)
					{
						m_uiPowerGauge[i].sprite = m_usPowerGauge[(int)POWERGAUGEIMAGESTATE.FILL];
					}
					else
					{
						m_uiPowerGauge[i].sprite = m_usPowerGauge[(int)POWERGAUGEIMAGESTATE.NO];
					}
				}
			}
			else
			{
				Debug.Log("m_uiPowerGauge.Length : 0" );
			}

		}
		else
		{
			Debug.Log("m_uiPowerGauge : null" );
		}
	}

	public void SetPowerGauge(int nPower)
	{
		// Accepts 0 to 14, a wider range than SetPowerAllGauge; only the chosen segment is filled,
		// and earlier fills are kept.
		if(0 > nPower || 14 < nPower)
			
		{
			Debug.LogError(string.Format("SetPowerGauge - nPower : {0},",nPower));				
			return;
		}

		m_nSelectPower = nPower;

		if(m_uiPowerGauge != null)
		{
			if(m_uiPowerGauge.Length > 0)
			{

				if(m_uiPowerGauge[m_nSelectPower])
				{
					m_uiPowerGauge[m_nSelectPower].sprite = m_usPowerGauge[(int)POWERGAUGEIMAGESTATE.FILL];
				}
				else
				{
					Debug.LogError("m_uiPowerGauge[m_nSelectPower] : null");

				}


			}
			else
			{
				Debug.LogError("m_uiPowerGauge.Length > 0");
			}

		}
		else
		{
			Debug.LogError("m_uiPowerGauge : null");					
		}

	}

	/// <summary>
	/// The alpha is always restored to 1 and the object is shown. Only when bFadeOut is true does a
	/// fade start.
	/// </summary>
	public void FadeAnimation(bool bFadeOut)
	{
		if(m_CanvasGroup)
		{
			m_CanvasGroup.alpha = 1f;
			m_CanvasGroup.gameObject.SetActive(true);
			// Stops any running fade chain by name so that two chains never lower alpha at the
			// same time.
			StopCoroutine("Fading");


			if(bFadeOut)
			{
				StartCoroutine("Fading");
			}
		}
		else
		{
			Debug.LogError("m_CanvasGroup : null" );
		}
	}

	IEnumerator Fading()
	{
		yield return new WaitForSeconds(.1f);

		// With the default speed of 0.05 every 0.1 s, alpha reaches 0 after 20 steps, about two
		// seconds.
		m_CanvasGroup.alpha -= m_FadeSpeed;

		if(0 >= m_CanvasGroup.alpha)
		{
			m_CanvasGroup.alpha = 0;
			m_CanvasGroup.gameObject.SetActive(false);
		}
		else
		{
			// Each step starts the next one by string name, which is what lets
			// StopCoroutine("Fading") end the chain.
			StartCoroutine("Fading");
		}
	}
}
