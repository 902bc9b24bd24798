/*
 * Runs the bag popup, which opens one of six sub popups over a shared background and closes itself
 * through PopupManager. PopupInit runs on Awake and on every OnEnable, so each time the bag is
 * shown it starts with the background and every entry of m_goPopup hidden. PopupButtonClick takes
 * an int button index and shows the background plus the sub popup at that same index, while the X
 * button closes the bag and sets the manager's popup state to OFF.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupBag : MonoBehaviour
{
	public enum POPUPTYPE
	{
		MYFISHSKILL,
		BAGITEM1,
		BAGITEM2,
		BAGITEM3,
		BAGITEM4,
		BAGITEM5,
		OFF,
	};

	public enum BUTTONTYPE
	{
		MYFISHSKILL,
		BAGITEM1,
		BAGITEM2,
		BAGITEM3,
		BAGITEM4,
		BAGITEM5,
		X,
		LAST,
	};

	public Image m_uiPopupBag = null;

	public Image[] m_uiItemUse = null;
	public Image m_uiMyFishSkillButton = null;

	public Image[] m_uiItemHave = null;

	public Image m_uiXButton = null;

	public Image m_uiBG = null;

	/// <summary>
	/// Indexed directly by BUTTONTYPE values 0 to 5, so entry order must match MYFISHSKILL through
	/// BAGITEM5.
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

		// Values with no case, such as LAST or numbers past the enum, fall through the switch and
		// do nothing.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.MYFISHSKILL:
		case BUTTONTYPE.BAGITEM1:
		case BUTTONTYPE.BAGITEM2:
		case BUTTONTYPE.BAGITEM3:
		case BUTTONTYPE.BAGITEM4:
		case BUTTONTYPE.BAGITEM5:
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
