/*
 * Handles the buttons of one bag item popup, and every button, X included, only closes it. Closing
 * deactivates this object and then its direct parent, without going through PopupManager.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupBagItem : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		USE,
		SELL,
		WEARING,
		REPAIR,
		DISPOSAL,
		X,
		LAST,
	};

	public Image m_uiPopupBagItem = null;
	public Image m_uiXButton = null;

	public Image[] m_uiPopupButton = null;

	void Start()
	{
	}

	void Update()
	{
	}

	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupBagItem -> PopupButtonClick - {0}", nType ) );

		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.USE:
		case BUTTONTYPE.SELL:
		case BUTTONTYPE.WEARING:
		case BUTTONTYPE.REPAIR:
		case BUTTONTYPE.DISPOSAL:
		case BUTTONTYPE.X:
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
