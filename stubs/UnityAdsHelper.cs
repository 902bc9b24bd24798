// Stand-in for the ad service helper: no ad service is reachable here, so no ad is shown and no reward is given.
using UnityEngine;

public class UnityAdsHelper : MonoBehaviour
{
	private static UnityAdsHelper _instance;
	public static UnityAdsHelper instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		if(_instance)
		{
			Object.DestroyImmediate(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
			_instance = this;
		}
	}

	public void AdsButtonClick()
	{
		Debug.Log("UnityAdsHelper - AdsButtonClick : no ad service is available, no ad is shown");
	}
}
