/*
 * Handles the skill popup's X, SELECTRELEASE and SKILLUSE buttons, and each one only closes it.
 * Closing deactivates this object and asks PopupManager to switch to OFF, which hides the
 * manager's background and sets Time.timeScale back to 1.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupSkill : MonoBehaviour
{
	public enum BUTTONTYPE
	{
		X,
		SELECTRELEASE,
		SKILLUSE,
		LAST,
	};

	public Image m_uiPopupSkill = null;
	public Image m_uiXButton = null;

	public Image m_uiReleaseButton = null;

	public Image m_uiSkillUseButton = null;

	void Awake()
	{
	}

	void Start()
	{
	}

	void Update()
	{
	}

	// <summary>
	// PopupSkill
	// </summary>
	public void PopupButtonClick( int nType )
	{
		Debug.Log( string.Format( "PopupSkill -> PopupButtonClick - {0}", nType ) );

		// LAST or any unlisted value matches no case and leaves the popup open.
		switch( ( BUTTONTYPE ) nType )
		{
		case BUTTONTYPE.X:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.SELECTRELEASE:
			{
				PopupActiveOff();
			}
			break;
		case BUTTONTYPE.SKILLUSE:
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
