using UnityEngine;
using System.Collections;

/// <summary>
/// The lobby scene's singleton: shows one of its four pages at a time, as SceneManager's page step
/// asks.
/// </summary>
public class LobbyScene : MonoBehaviour
{
	private static LobbyScene _instance;
	public static LobbyScene instance
	{
		get { return _instance; }
	}

	public Cover			m_Cover;
	public Login			m_Login;
	public SelectZone		m_SelectZone;
	public SelectTown		m_SelectTown;

	#region MonoBehaviour Function

	void Awake()
	{
		if(_instance)
		{
			Object.DestroyImmediate(gameObject);
		}
		else
		{
			_instance = this;
		}
	}

	void Start()
	{
		InitPage();
	}

	#endregion

	/// <summary>
	/// The first start goes to the cover; coming back from fishing shows the page SceneManager
	/// holds. Retries every 0.1 s while SceneManager is not there.
	/// </summary>
	void InitPage()
	{
		if(SceneManager.instance)
		{
			if(SceneManager.instance.m_eNowPageStep == SceneManager.PAGESTEP.LAST)
			{
				SceneManager.instance.SetPageStep(SceneManager.PAGESTEP.COVER);
			}
			else
			{
				SetActiveState(SceneManager.instance.m_eNowPageStep);
			}
		}
		else
		{
			Debug.Log("SceneManager.instance : null");
			StartCoroutine("DelayInitPage");
		}
	}

	IEnumerator DelayInitPage()
	{
		yield return new WaitForSeconds(0.1f);
		InitPage();
	}

	/// <summary>
	/// Shows the page of eStep alone; the zone select page gets the zone names on its buttons, the
	/// town select page the chosen zone's name.
	/// </summary>
	public void SetActiveState(SceneManager.PAGESTEP eStep)
	{
		SetPageActive(m_Cover, eStep == SceneManager.PAGESTEP.COVER);
		SetPageActive(m_Login, eStep == SceneManager.PAGESTEP.LOGIN);
		SetPageActive(m_SelectZone, eStep == SceneManager.PAGESTEP.SELECTZONE);
		SetPageActive(m_SelectTown, eStep == SceneManager.PAGESTEP.SELECTTOWN);

		if(eStep != SceneManager.PAGESTEP.SELECTZONE && eStep != SceneManager.PAGESTEP.SELECTTOWN)
		{
			return;
		}

		if(null == SceneManager.instance || null == SceneManager.instance.m_sZoneName)
		{
			Debug.LogError("SceneManager.instance.m_sZoneName : null");
			return;
		}

		string[] sZoneName = SceneManager.instance.m_sZoneName;

		switch(eStep)
		{
		case SceneManager.PAGESTEP.SELECTZONE:
			{
				if(m_SelectZone && null != m_SelectZone.m_pSelectZoneButton)
				{
					for(int i = 0; i < m_SelectZone.m_pSelectZoneButton.Length && i < sZoneName.Length; i++)
					{
						if(m_SelectZone.m_pSelectZoneButton[i])
						{
							m_SelectZone.m_pSelectZoneButton[i].SetZoneName(sZoneName[i]);
						}
						else
						{
							Debug.LogError(string.Format("m_SelectZone.m_pSelectZoneButton[{0}] : null", i));
						}
					}
				}
				else
				{
					Debug.LogError("m_SelectZone.m_pSelectZoneButton : null");
				}
				break;
			}
		case SceneManager.PAGESTEP.SELECTTOWN:
			{
				int nZone = (int)SceneManager.instance.m_eZoneType;
				if(m_SelectTown && nZone < sZoneName.Length)
				{
					m_SelectTown.SetTownName(sZoneName[nZone]);
				}
				else
				{
					Debug.LogError(string.Format("m_SelectTown : null or m_sZoneName[{0}] : null", nZone));
				}
				break;
			}
		}
	}

	void SetPageActive(MonoBehaviour pPage, bool bFlag)
	{
		if(pPage)
		{
			pPage.gameObject.SetActive(bFlag);
		}
		else
		{
			Debug.LogError("LobbyScene page : null");
		}
	}
}
