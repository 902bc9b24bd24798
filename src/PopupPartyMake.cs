/*
 * Handles the party creation sub popup, where BACK, CONFIRM and CANCEL all close it. Closing
 * deactivates this object and then its direct parent without notifying PopupManager, and logs an
 * error if the object has no parent.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupPartyMake : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		BACK,
		CONFIRM,
		CANCEL,
		LAST,
	};

	public Image m_uiPopupPartyMake = null;
	public Image m_uiBackButton = null;
	public Image m_uiConfirmButton = null;
	public Image m_uiCancelButton = null;

	void Start()
	{
	}

	void Update()
	{
	}

	//  <summary>
	//  PopupPartyMake
	//  </summary>
	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupButtonClick - {0}", nType ) );

		// Any value outside 0 to 2 matches no case and leaves the popup open.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.BACK:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.CONFIRM:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.CANCEL:
			{
				PopupActiveOff();
			}
			break;
		}
	}

	public void PopupActiveOff()
	{
		gameObject.SetActive( false );

		if( transform.parent )
		{
			transform.parent.gameObject.SetActive( false );
		}
		else
		{
			Debug.LogError( "transform.parent : null" );
		}
	}
}
