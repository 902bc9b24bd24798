/*
 * Shows the same power row as PowerGauge, but a segment is lit by activating its overlay in
 * m_uiPowerGaugeSelect instead of swapping sprites, and there is no fade. The two image arrays are
 * used in parallel by index. Loops run over m_uiPowerGauge.Length, so the overlay array needs at
 * least as many entries.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PowerGaugeTypeA : MonoBehaviour
{
	public enum POWERGAUGEIMAGESTATE
	{
		NO          =0, 
		FILL        =1
	}
	
	public Image[] m_uiPowerGauge;		
	/// <summary>
	/// Overlays matched by index to m_uiPowerGauge; only these are turned on and off.
	/// </summary>
	public Image[] m_uiPowerGaugeSelect;


	public int m_nSelectPower = -1;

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
					// Only the overlays are hidden; the base images are left as they are.
					m_uiPowerGaugeSelect[i].gameObject.SetActive(false);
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
					// Lights overlays 0 through nPower, so nPower 2 shows three.
					if(m_nSelectPower >= i)
					{
						m_uiPowerGaugeSelect[i].gameObject.SetActive(true);
					}
					else
					{
						m_uiPowerGaugeSelect[i].gameObject.SetActive(false);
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
		// Here both setters accept only 0 to 9.
		if(0 > nPower || 9 < nPower)
			
		{
			Debug.LogError(string.Format("SetPowerGauge - nPower : {0},",nPower));				
			return;
		}
		
		m_nSelectPower = nPower;
		
		if(m_uiPowerGauge != null)
		{
			if(m_uiPowerGauge.Length > 0)
			{
				
				// Presence is checked on the base image, but it is the overlay at the same index
				// that gets shown.
				if(m_uiPowerGauge[m_nSelectPower])
				{
					m_uiPowerGaugeSelect[m_nSelectPower].gameObject.SetActive(true);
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
}
