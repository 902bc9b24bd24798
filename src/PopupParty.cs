/*
 * Runs the party popup, which opens a make or info sub popup over a shared background and closes
 * itself through PopupManager. PopupInit runs on Awake and on every OnEnable, hiding the
 * background and all m_goPopup entries so the popup always opens with no sub popup showing. MAKE
 * and JOIN show the background plus the sub popup at the button's index, while REFRESH and X both
 * close the whole popup.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupParty : MonoBehaviour
{
	public enum POPUPTYPE
	{
		PARTYMAKE,
		PARTYINFO,
		OFF,
	};

	public enum BUTTONTYPE
	{
		MAKE,
		JOIN,
		REFRESH,
		X,
		LAST,
	};

	public POPUPTYPE m_ePopupType = POPUPTYPE.OFF;

	public Image m_uiPopupParty = null;
	public Image m_uiXButton = null;

	public Image m_uiMakeButton = null;
	public Image m_uiJoinButton = null;

	public Image m_uiRefreshButton = null;

	public Image m_uiBG = null;

	/// <summary>
	/// Indexed by the button value, so MAKE (0) opens entry 0 and JOIN (1) opens entry 1; the array
	/// order must match.
	/// </summary>
	public GameObject[] m_goPopup = null;

	void Awake()
	{
		PopupInit();
	}

	void Start()
	{
	}

	void Update()
	{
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

	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupParty -> PopupButtonClick - {0}", nType ) );

		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.MAKE:
		case BUTTONTYPE.JOIN:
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
		case BUTTONTYPE.REFRESH:
			{
				PopupActiveOff();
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
		// Setting the manager to OFF after deactivating also restores Time.timeScale to 1 through
		// SetPopup.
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
