/*
 * Runs a paged tooltip popup. Awake shows the first sprite and hides the check mark. Each image
 * click moves to the next sprite and closes the popup through PopupManager once past the last one.
 * Toggling the check stores 1 or 0 under the "ToolTip" preference.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PopupToolTipImage : MonoBehaviour {
	public Image						m_TipImage;
	public Image						m_BG;
	public Image						m_Check;
	public Image						m_OK;
	public Text							m_Count;
	public Sprite[]						m_TipImages;

	private int							m_Index;
	
	void Awake() {
		InitToolTipPopup();		
	}	
	/// <summary>
	/// Resets to the first page. The count text always shows the page number over a fixed 3.
	/// </summary>
	public void InitToolTipPopup() {
		m_Index				= 0;
		if(m_TipImage) {
			if(m_TipImages != null) {
				if(0 < m_TipImages.Length) {
					if(m_TipImages[m_Index]) {
						m_TipImage.sprite		= m_TipImages[m_Index];
						m_Count.text	= string.Format("{0} / 3",m_Index+1);
					}
					else { Debug.LogError(string.Format("m_TipImages[{0}] : null", m_Index)); }
				}
				else { Debug.LogError("m_TipImages.Length : 0"); }
			}
			else { Debug.LogError("m_TipImages : null"); }
		}
		else { Debug.LogError("m_TipImage : null"); }

		if(m_Check) {
			m_Check.gameObject.SetActive(false);
		}
		else { Debug.LogError("m_Check : null"); }
	}		

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ClickImage() { 
		// The index is raised before the checks. With three sprites, the third click finds index 3
		// and closes the popup, leaving the index there until InitToolTipPopup resets it.
		m_Index++;
		if(m_TipImage) {
			if(m_TipImages != null) {
				if(0 < m_TipImages.Length) {
					if(m_Index >= m_TipImages.Length) {
						if(PopupManager.instance) {
							PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);

						}
						else { Debug.LogError("PopupManager.instance : null"); }
					}
					else if(m_TipImages[m_Index]) {
						m_TipImage.sprite	= m_TipImages[m_Index];
						m_Count.text	= string.Format("{0} / 3",m_Index+1);
					}						
					else { Debug.LogError(string.Format("m_TipImages[{0}] : null", m_Index)); }
				}
				else { Debug.LogError("m_TipImages.Length : 0"); }
			}
			else { Debug.LogError("m_TipImages : null"); }
		}
		else { Debug.LogError("m_TipImage : null"); }
	}

	public void ClickOK() { 
		if(PopupManager.instance) {			
			PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
		}
		else { Debug.LogError("PopupManager.instance : null"); }	
	}
	
	public void ClickCheck() { 
		if(m_Check) {
			// The check image's own active state is the toggle. Turning it on stores 1 and turning
			// it off stores 0.
			if(m_Check.gameObject.activeSelf == true) {
				m_Check.gameObject.SetActive(false);
				GameSaveData.instance.SetPrefs("ToolTip", 0);
			}
			else
			{
				m_Check.gameObject.SetActive(true);
				GameSaveData.instance.SetPrefs("ToolTip", 1);
			}
		}
		else { Debug.LogError("m_Check : null"); }
	}
}
