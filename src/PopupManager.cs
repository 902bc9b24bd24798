/*
 * Keeps one PopupManager reachable through the static instance and shows at most one popup at a
 * time. SetPopup records the type and freezes game time only for PAUSE. For OFF it hides the
 * shared background; for any other type it shows the background and activates only the m_goPoup
 * entry whose index equals the enum value.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopupManager : MonoBehaviour
{
	public enum POPUPTYPE
	{
		BOOK,
		ROD,
		BAITINFO,
		PAUSE,

		NEEDMORECOINS,
		NOTCONNECTNETWORK,
		TOOLTIP,
		OFF,
	}

	static private PopupManager _instance = null;

	public POPUPTYPE m_ePopupType = POPUPTYPE.OFF;

	public Image m_uiBG = null;
	/// <summary>
	/// Indexed by POPUPTYPE values, so entry order must follow BOOK, ROD, BAITINFO and onward.
	/// </summary>
	public GameObject[] m_goPoup = null;
	public PopupBook m_PopupBook = null;
	public PopupRod m_PopupRod = null;
	public PopupBaitInfo m_PopupBaitInfo = null;

	static public PopupManager instance
	{
		get
		{
			return _instance;
		}
	}

	void Awake()
	{
		// A second manager destroys its own object and stops there.
		if( _instance )
		{
			DestroyImmediate( gameObject );
			return;
		}
		else
		{
			_instance = this;
		}

		SetPopup( m_ePopupType );
	}

	public void SetPopup( POPUPTYPE eType )
	{
		m_ePopupType = eType;
		Time.timeScale = ( POPUPTYPE.PAUSE == eType ) ? 0.0f : 1.0f;

		Debug.Log( string.Format( "Type : {0}", m_ePopupType ) );

		// OFF only hides the background and leaves the m_goPoup entries as they are.
		if( m_ePopupType == POPUPTYPE.OFF )
		{
			if( m_uiBG )
			{
				m_uiBG.gameObject.SetActive( false );
			}
			else
			{
				Debug.LogError( "m_uiBG : null" );
			}
		}
		else
		{
			if( m_uiBG )
			{
				m_uiBG.gameObject.SetActive( true );
			}
			else
			{
				Debug.LogError( "m_uiBG : null" );
			}

			if( m_goPoup != null )
			{
				if( 0 < m_goPoup.Length )
				{
					for( int i=0; i<m_goPoup.Length; i++ )
					{
						// Example: SetPopup(ROD) gives index 1, so m_goPoup[1] turns on and every
						// other entry turns off.
						if( i == ( int ) m_ePopupType )
						{
							m_goPoup[i].SetActive( true );
						}
						else
						{
							m_goPoup[i].SetActive( false );
						}
					}
				}
				else
				{
					Debug.LogError( "m_goPoup.Length : 0" );
				}
			}
			else
			{
				Debug.LogError( "m_goPoup : null" );
			}
		}
	}

	void Start()
	{ }

	void Update()
	{ }
}
