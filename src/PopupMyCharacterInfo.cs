/*
 * Closes the character info popup by deactivating its own object and then asking PopupManager to
 * return to OFF, logging when no manager exists.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupMyCharacterInfo : MonoBehaviour
{
	public Image m_uiPopupMyCharacterInfo = null;
	public Image m_uiXButton = null;

	void Start()
	{ }

	void Update()
	{ }

	public void PopupActiveOff()
	{
		gameObject.SetActive( false );

		if( PopupManager.instance )
		{
			PopupManager.instance.SetPopup( PopupManager.POPUPTYPE.OFF );
		}
		else
		{
			Debug.Log( "PopupManager.instance : null" );
		}
	}
}
