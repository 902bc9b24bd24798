/*
 * Handles the shop item sub popup, where X, BUY and CANCEL all only close it. Closing deactivates
 * this object and then its direct parent, leaving PopupManager's state unchanged.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupShopItem : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		X,
		BUY,
		CANCEL,
		LAST,
	};

	public Image m_uiPopupBagItem = null;
	public Image m_uiXButton = null;

	public Image m_uiBuyButton = null;
	public Image m_uiCancelButton = null;

	void Start()
	{
	}

	void Update()
	{
	}

	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupBagItem -> PopupButtonClick - {0}", nType ) );

		// Values outside 0 to 2 match no case and leave the popup open.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.X:
		case BUTTONTYPE.BUY:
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
