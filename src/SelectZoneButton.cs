/*
 * Zone selection button that caches the Button found on its image object and sets its name label.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectZoneButton : MonoBehaviour {
	
	public Image						m_uiImage;
	public Text							m_utNameText;

	private Button						m_ubButton;

	// Use this for initialization
	void Awake () {
		// The Button is looked up on the image's object, not on this one. A missing Button is only
		// logged.
		if(m_ubButton == null) {
			if(m_uiImage.GetComponent<Button>()){
				m_ubButton			= m_uiImage.GetComponent<Button>();
			}
			else { Debug.LogError(string.Format("name : {0}, m_uiImage.GetComponent<Button>() : null", name)); }			
		}
	}
	
	void Start () {
	
	}

	void Update () {
	
	}
	/// <summary>
	/// Only the label text changes. A missing label is logged.
	/// </summary>
	public void SetZoneName(string sName) {
		if(m_utNameText) {
			m_utNameText.text			= sName;
		}
		else { Debug.LogError(string.Format("name : {0}, m_utNameText : null", name)); }		
	}
}
