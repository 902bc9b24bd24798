/*
 * Holds references to the bobber control UI parts and sets their starting visibility: the power
 * gauge is shown and the bobber camera image is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class BobberControllerGroup : MonoBehaviour {

	public Image						m_uiChamControllerBG;
	public RealButton					m_pRealButton;
	public PowerGauge					m_pPowerGauge;
	public RawImage						m_urBobberCamera;
	public Image						m_uiBobberBG;
	public ChamBar						m_pChamBar;
	public HpBar						m_pHpBar;
	
	/// <summary>
	/// Each missing reference is only logged. Awake goes on, so the other part is still set up.
	/// </summary>
	void Awake() {
		if(m_pPowerGauge) {
			m_pPowerGauge.gameObject.SetActive(true);
		}
		else { Debug.LogError("m_pPowerGauge : null"); }
		
		if(m_urBobberCamera) {
			m_urBobberCamera.gameObject.SetActive(false);
		}
		else { Debug.LogError("m_urBobberCamera : null"); }
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
