/*
 * Handles the bait popup's X and CONFIRM buttons, and both only close it. Closing deactivates this
 * object and then asks PopupManager to switch to OFF, which hides the manager's background and
 * sets the time scale back to 1.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupBait : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		X,
		CONFIRM,
		LAST,
	};

	public Image m_uiPopupBait = null;
	public Image m_uiXButton = null;
	public Image m_uiConfirmButton = null;

	void Start()
	{
	}

	void Update()
	{
	}

	// <summary>
	// PopupBait
	// </summary>
	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupBait -> PopupButtonClick - {0}", nType ) );

		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.X:
		case BUTTONTYPE.CONFIRM:
			{
				PopupActiveOff();
			}
			break;
		}
	}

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
