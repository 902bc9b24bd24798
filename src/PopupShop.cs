/*
 * Runs the shop popup, which opens one of four item sub popups over a shared background and closes
 * itself through PopupManager. PopupInit runs on Awake and on each OnEnable, hiding the background
 * and every m_goPopup entry so the shop always reopens with no item popup showing. A shop item
 * button shows the background and the entry at the same index as the button, and X deactivates the
 * shop and sets the manager to OFF.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupShop : MonoBehaviour
{
	public enum POPUPTYPE
	{
		SHOPITEM1,
		SHOPITEM2,
		SHOPITEM3,
		SHOPITEM4,
		OFF,
	};

	public enum BUTTONTYPE
	{
		SHOPITEM1,
		SHOPITEM2,
		SHOPITEM3,
		SHOPITEM4,
		X,
		LAST,
	};

	public Image m_uiPopupShop = null;

	public Image[] m_uiShopItem = null;

	public Image m_uiXButton = null;

	public Image m_uiBG = null;

	/// <summary>
	/// Indexed directly by the SHOPITEM1 to SHOPITEM4 values 0 to 3, so entry order must match
	/// those buttons.
	/// </summary>
	public GameObject[] m_goPopup = null;

	void Awake()
	{
		PopupInit();
	}

	public void PopupInit()
	{
		if( m_uiBG )
		{
			m_uiBG.gameObject.SetActive( false );
		}
		else
		{
			Debug.LogError( "m_uiBG : null" );
		}

		if( m_goPopup != null )
		{
			if( 0 < m_goPopup.Length )
			{
				for( int i=0; i<m_goPopup.Length; i++ )
				{
					if( m_goPopup[i] )
					{
						m_goPopup[i].SetActive( false );
					}
					else
					{
						Debug.LogError( string.Format( "m_goPopup[{0}] : null", i ) );
					}
				}
			}
			else
			{
				Debug.LogError( "m_goPopup.Length : 0" );
			}
		}
		else
		{
			Debug.LogError( "m_goPopup : null" );
		}
	}

	void Start()
	{
	}

	void Update()
	{
	}

	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupParty -> PopupButtonClick - {0}", nType ) );

		// LAST and any value past it match no case and do nothing.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.SHOPITEM1:
		case BUTTONTYPE.SHOPITEM2:
		case BUTTONTYPE.SHOPITEM3:
		case BUTTONTYPE.SHOPITEM4:
			{
				if( m_uiBG )
				{
					m_uiBG.gameObject.SetActive( true );

					if( m_goPopup[nType] )
					{
						m_goPopup[nType].SetActive( true );
					}
					else
					{
						Debug.LogError( string.Format( "m_goPopup[{0}] : null", nType ) );
					}
				}
				else
				{
					Debug.LogError( "m_uiBG : null" );
				}
			}
			break;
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

		if( PopupManager.instance )
		{
			PopupManager.instance.SetPopup( PopupManager.POPUPTYPE.OFF );
		}
		else
		{
			Debug.Log( "PopupManager.instance : nul;" );
		}
	}

	void OnEnable()
	{
		PopupInit();
	}
}
