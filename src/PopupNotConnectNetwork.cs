/*
 * ClickOK closes the network notice by setting PopupManager to OFF, logging an error when no
 * manager exists.
 */
using UnityEngine;

public class PopupNotConnectNetwork : MonoBehaviour
{
	void Start()
	{ }
	
	void Update()
	{ }

	public void ClickOK()
	{
		if( PopupManager.instance )
		{
			PopupManager.instance.SetPopup( PopupManager.POPUPTYPE.OFF );
		}
		else
		{
			Debug.LogError( "PopupManager.instance : null" );
		}
	}
}
