/*
 * Button handlers for the coin shortage popup: ClickX closes it only by setting PopupManager to
 * OFF, and ClickAds forwards the press to UnityAdsHelper's AdsButtonClick.
 */
using UnityEngine;

public class PopupNeedMoreCoins : MonoBehaviour
{
	void Start()
	{ }

	void Update()
	{ }

	public void ClickX()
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

	public void ClickAds()
	{
		if( UnityAdsHelper.instance )
		{
			UnityAdsHelper.instance.AdsButtonClick();
		}
		else
		{
			Debug.LogError( "UnityAdsHelper.instance : null" );
		}
	}
}
