/*
 * Closes the fish skill popup by deactivating its own object and its direct parent, logging an
 * error when it has no parent.
 */
using UnityEngine;

using UnityEngine.UI;

public class PopupMyFishSkill : MonoBehaviour
{
	public Image m_uiPopupMyFishSKill = null;
	public Image m_uiXButton = null;

	void Start()
	{ }

	void Update()
	{ }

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
