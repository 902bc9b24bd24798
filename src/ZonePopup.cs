using UnityEngine;
using UnityEngine.UI;

public class ZonePopup : MonoBehaviour {
	public Image		m_uiZonePopupBG;
	public Image		m_uiZonePopup;
	public Image		m_uiZonePopupConfirmButton;

	void Awake(){
		
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Moves the scene flow on to the SELECTTOWN page step.
	/// </summary>
	public void ClickPouupButton()
	{
		if(SceneManager.instance) {			
			SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.SELECTTOWN);
		}
		else { Debug.LogError("SceneManager.instance : null"); }
	}
}
