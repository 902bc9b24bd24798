/*
 * Persistent singleton that tracks which UI page the game is on and keeps the loaded Unity level
 * in step with it. It also handles gold and escape-to-quit. SetPageStep records the old and new
 * page, ChangeScene loads build index 0 (LOBBY) or 1 (FISHING) when the page belongs to the other
 * level, and GUIActive then passes the page to LobbyScene. When a needed singleton (LobbyScene,
 * FishingScene or LoadDataTable) is not there yet, the call is retried every 0.1 s through a
 * coroutine. m_bSceneLoadingCheck is shared by ChangeScene and GUIActive and must be set before
 * GUIActive runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SceneManager : MonoBehaviour
{
	private static SceneManager _instance;
	public static SceneManager instance
	{
		get { return _instance; }
	}
	
	private bool m_bStartCheck = false;

	public SCENETYPE m_eNowScene = SCENETYPE.LAST;

	public PAGESTEP m_eNowPageStep = PAGESTEP.LAST;

	public PAGESTEP m_eOldPageStep = PAGESTEP.LAST;
	
	public ZONETYPE m_eZoneType = ZONETYPE.ZONE1;
	public TOWNTYPE m_eTownType = TOWNTYPE.TOWN1;
	
	public string[] m_sZoneName;
	
	public uint m_nPlayerLevel = 1;
	
	public uint m_nFishHP = 0;
		
	public bool m_bEndCheck = false;
	
	public enum SCENETYPE
	{
		LOBBY = 0,
		FISHING,
		LAST
	}
	
	public enum PAGESTEP
	{
		COVER = 0,
		LOGIN,
		SELECTZONE,
		SELECTTOWN,
		FISHING,
		LAST
	}
	
	public enum ZONETYPE
	{
		ZONE1 = 0,
		ZONE2,
		ZONE3,
		ZONE4
	}
	
	public enum TOWNTYPE
	{
		TOWN1 = 0,
		TOWN2,
		TOWN3, 
		TOWN4,
		TOWN5,
		TOWN6
	}
	
	//BaitControl
	public Dictionary<int, BaitInventory> m_BaitInfo;
	private BaitInventory m_BaitInfoTemp;
	
	public int m_Gold = 99999997;
	
	#region MonoBehaviour Function

	void Awake() 
	{
		// The first instance survives level loads through DontDestroyOnLoad, while any later copy,
		// such as one in a scene that is loaded again, destroys its own GameObject at once.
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
	
	/// <summary>
	/// Builds m_BaitInfo with one BaitInventory per bait table row, keyed by row index 0..Count-1,
	/// each starting with a held count of zero. If LoadDataTable is not there yet it retries after
	/// 0.1 s, but a missing or empty table only logs an error and leaves m_BaitInfo as it was.
	/// </summary>
	void SetBaitInfo()
	{
		if(LoadDataTable.instance)
		{
			if(LoadDataTable.instance.m_BaitData)
			{
				if(LoadDataTable.instance.m_BaitData.param != null)
				{
					if(0 < LoadDataTable.instance.m_BaitData.param.Count)
					{
						// A new dictionary is made on each call, so a repeated call does not fail
						// on duplicate keys in Add.
						m_BaitInfo = new Dictionary<int, BaitInventory>();
						for(int i = 0; i < LoadDataTable.instance.m_BaitData.param.Count; i++)
						{
							m_BaitInfoTemp = null;
							m_BaitInfoTemp = new BaitInventory();
							if(LoadDataTable.instance.m_BaitData.param[i].KeepCount == -1)
							{
								m_BaitInfoTemp.m_BaitHaveCount = 0;
							}
							else
							{
								m_BaitInfoTemp.m_BaitHaveCount = 0;
							}	
							
							m_BaitInfo.Add(i, m_BaitInfoTemp);
						}
					}
					else
					{
						Debug.LogError("LoadDataTable.instance.m_BaitData.param.Count : 0");					
					}
				}
				else
				{
					Debug.LogError("LoadDataTable.instance.m_BaitData.param : null");					
				}
			}
			else
			{
				Debug.LogError("LoadDataTable.instance.m_BaitData : null");				
			}
		}
		else
		{
			Debug.Log("LoadDataTable.instance : null");

			StartCoroutine("DelaySetBaitInfo");	
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape closes an open popup first. With no popup, the first press arms m_bEndCheck for
		// two seconds (ExitDelay) and a second press inside that window quits.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(PopupManager.instance)
			{
				if(PopupManager.instance.m_ePopupType == PopupManager.POPUPTYPE.OFF)
				{
					if(m_bEndCheck)
					{
						Application.Quit();
					}
					else
					{
						m_bEndCheck = true;
						StartCoroutine("ExitDelay");
					}
				}
				else
				{
					PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.OFF);
				}
			}
			else
			{
				if(m_bEndCheck)
				{
					Application.Quit();
				}
				else
				{
					m_bEndCheck = true;
					StartCoroutine("ExitDelay");	
				}
			}
		}
	}
	
	#endregion
	
	#region SetPageStep

	public void SetPageStep(PAGESTEP eType)
	{
		m_eOldPageStep = m_eNowPageStep;
		m_eNowPageStep = eType;
		Debug.Log(string.Format("m_eNowPageStep : {0}, m_eOldPageStep : {1}", m_eNowPageStep, m_eOldPageStep));
				
		// Order matters: ChangeScene may set m_bSceneLoadingCheck, which makes GUIActive skip its
		// pass instead of acting on the page while the other level is being loaded.
		ChangeScene();
		GUIActive();
	}
	
	void ChangeScene()
	{
		switch(m_eNowPageStep)
		{
		case PAGESTEP.COVER:
		case PAGESTEP.LOGIN:
		case PAGESTEP.SELECTZONE:
		case PAGESTEP.SELECTTOWN:
			{
				// Enum values double as build indices, and no load starts when the right level is
				// already loaded.
				if(Application.loadedLevel == (int)SCENETYPE.FISHING)
				{
					m_bSceneLoadingCheck = true;
					Application.LoadLevel((int)SCENETYPE.LOBBY);
				}
				break;
			}
		case PAGESTEP.FISHING:
			{
				if(Application.loadedLevel == (int)SCENETYPE.LOBBY)
				{
					m_bSceneLoadingCheck = true;
					Application.LoadLevel((int)SCENETYPE.FISHING);	
				}
				break;
			}
		}
	}
	
	void GUIActive()
	{
		// The flag is cleared here, so only the one GUIActive call that follows a load request is
		// skipped.
		if(m_bSceneLoadingCheck)
		{
			m_bSceneLoadingCheck = false;
			return;
		}
		
		switch(m_eNowPageStep)
		{
		case PAGESTEP.COVER:
		case PAGESTEP.LOGIN:
		case PAGESTEP.SELECTZONE:
		case PAGESTEP.SELECTTOWN:
			{
				if(LobbyScene.instance)
				{
					LobbyScene.instance.SetActiveState(m_eNowPageStep);	
				}
				else
				{
					Debug.Log("LobbyScene.instance : null");
					// Retries every 0.1 s until the lobby singleton exists, reading m_eNowPageStep
					// again each time so the latest page is the one applied.
					StartCoroutine("SceneLoadWaiting");	
				}
				break;
			}
		case PAGESTEP.FISHING:
			{
				if(FishingScene.instance)
				{
				
				}
				else
				{
					Debug.Log("FishingScene.instance : null");
					StartCoroutine("SceneLoadWaiting");	
				}
				break;
			}
		}
	}
	
	bool m_bSceneLoadingCheck = false;
	#endregion
	#region Coroutine
	
	IEnumerator SceneLoadWaiting()
	{
		yield return new WaitForSeconds(0.1f); 
		GUIActive();
	}
	
	IEnumerator ExitDelay()
	{
		yield return new WaitForSeconds(2f); 
		m_bEndCheck = false;
	}
	
	IEnumerator DelaySetBaitInfo()
	{
		yield return new WaitForSeconds(0.1f);
		SetBaitInfo();
	}
	
	#endregion
	
	#region Gold Function
	
	/// <summary>
	/// Val is a delta added to m_Gold, not a new total, and the coin label shows the resulting sum.
	/// </summary>
	public void SetGold(int Val)
	{
		m_Gold += Val;
		if(FishingScene.instance)
		{
			if(FishingScene.instance.m_FishingMainBG)
			{
				if(FishingScene.instance.m_FishingMainBG.m_CoinValue)
				{
					FishingScene.instance.m_FishingMainBG.m_CoinValue.text = m_Gold.ToString();	
				}
				else
				{
					Debug.LogError("FishingScene.instance.m_FishingMainBG.m_CoinValue : null");
				}
			}
			else
			{
				Debug.LogError("FishingScene.instance.m_FishingMainBG : null");
			}
		}	
		else
		{
			Debug.Log("FishingScene.instance : null");
			// The retry calls SetGold(0), so the delta is applied only once while the label update
			// repeats every 0.1 s until FishingScene exists.
			StartCoroutine("DelaySetGold");	
		}
	}
	
	IEnumerator DelaySetGold()
	{
		yield return new WaitForSeconds(0.1f);
		SetGold(0);
	}
	#endregion
}
