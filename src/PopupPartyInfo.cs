/*
 * Handles the party info sub popup's four buttons, and each one only closes it. Closing
 * deactivates this object and then its direct parent object without touching PopupManager, so the
 * time scale and the manager's background stay as they were.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupPartyInfo : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		X,
		PARTYRELEASE,
		PARTYOPTION,
		REFRESH,
		LAST,
	};

	public Image m_uiPopupPartyInfo = null;
	public Image m_uiXButton = null;
	public Image m_uiPartyRelease = null;
	public Image m_uiPartyOption = null;
	public Image m_uiRefresh = null;

	void Start()
	{
	}

	void Update()
	{
	}

	// <summary>
	// PopupPartyInfo
	// </summary>
	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupButtonClick - {0}", nType ) );

		// LAST and unlisted values match no case and leave the popup open.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.X:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.PARTYRELEASE:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.PARTYOPTION:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.REFRESH:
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
