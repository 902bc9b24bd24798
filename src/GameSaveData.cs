using UnityEngine;
using System.Collections;

/// <summary>
/// Persistent singleton holding the player's save: coins, the worn rod and bait, one count a table
/// row for fish, rods and bait, and the options. Everything is kept in PlayerPrefs.
/// </summary>
public class GameSaveData : MonoBehaviour
{
	private static GameSaveData _instance;
	public static GameSaveData instance
	{
		get { return _instance; }
	}

	public uint m_Coins = 0;
	public uint m_nStartCoins = 1000;		// coins of a first start

	public int m_WearRodIndex = 0;
	public int m_WearBaitIndex = 0;

	public FishInventory[] m_FishInven = null;
	public RodInventory[] m_RodInven = null;
	public BaitInventory[] m_BaitInven = null;

	/// <summary>
	/// Key prefixes; a fish count is saved as the name followed by the row, e.g. "FISHCOUNT3".
	/// </summary>
	public enum FISHPREFSTYPE
	{
		FISHCOUNT = 0,
	}

	/// <summary>
	/// Each option is saved under its name, 1 for ON and 0 for OFF.
	/// </summary>
	public enum OPTIONTYPE
	{
		GUIDTEXT = 0,
		NATURESOUND,
		EFFECTSOUND,
		LAST
	}

	#region MonoBehaviour Function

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

	// Loaded in Start, once every Awake of the scene (SoundManager's too) has run.
	void Start()
	{
		LoadSaveData();
	}

	#endregion

	#region Load

	/// <summary>
	/// Sizes the inventories from the tables and fills them from PlayerPrefs; a first start writes
	/// the starting coins, the free rod and bait worn and every option ON. Retries every 0.1 s
	/// while the tables are not there.
	/// </summary>
	void LoadSaveData()
	{
		if(null == LoadDataTable.instance)
		{
			Debug.Log("LoadDataTable.instance : null");
			StartCoroutine("DelayLoadSaveData");
			return;
		}

		if(false == PlayerPrefs.HasKey("Coins"))
		{
			PlayerPrefs.SetInt("Coins", (int)m_nStartCoins);
			PlayerPrefs.SetInt("WearRod", 0);
			PlayerPrefs.SetInt("WearBait", 0);
			for(OPTIONTYPE eType = OPTIONTYPE.GUIDTEXT; eType < OPTIONTYPE.LAST; eType++)
			{
				PlayerPrefs.SetInt(eType.ToString(), 1);
			}
			PlayerPrefs.Save();
		}

		m_Coins = (uint)PlayerPrefs.GetInt("Coins");

		if(LoadDataTable.instance.m_FishData && null != LoadDataTable.instance.m_FishData.param)
		{
			m_FishInven = new FishInventory[LoadDataTable.instance.m_FishData.param.Count];
			for(int i = 0; i < m_FishInven.Length; i++)
			{
				m_FishInven[i] = new FishInventory();
				m_FishInven[i].m_FishHaveCount = PlayerPrefs.GetInt(string.Format("{0}{1}", FISHPREFSTYPE.FISHCOUNT, i), 0);
			}
		}
		else
		{
			Debug.LogError("LoadDataTable.instance.m_FishData : null");
		}

		// Row 0 of rods and bait is the free one: -1 until something else is saved.
		if(LoadDataTable.instance.m_RodData && null != LoadDataTable.instance.m_RodData.param)
		{
			m_RodInven = new RodInventory[LoadDataTable.instance.m_RodData.param.Count];
			for(int i = 0; i < m_RodInven.Length; i++)
			{
				m_RodInven[i] = new RodInventory();
				m_RodInven[i].m_RodHaveCount = PlayerPrefs.GetInt("RodCount" + i, (0 == i) ? -1 : 0);
			}
		}
		else
		{
			Debug.LogError("LoadDataTable.instance.m_RodData : null");
		}

		if(LoadDataTable.instance.m_BaitData && null != LoadDataTable.instance.m_BaitData.param)
		{
			m_BaitInven = new BaitInventory[LoadDataTable.instance.m_BaitData.param.Count];
			for(int i = 0; i < m_BaitInven.Length; i++)
			{
				m_BaitInven[i] = new BaitInventory();
				m_BaitInven[i].m_BaitHaveCount = PlayerPrefs.GetInt("BaitCount" + i, (0 == i) ? -1 : 0);
			}
		}
		else
		{
			Debug.LogError("LoadDataTable.instance.m_BaitData : null");
		}

		// A worn index outside the table falls back to the free row.
		m_WearRodIndex = PlayerPrefs.GetInt("WearRod", 0);
		if(null == m_RodInven || m_WearRodIndex < 0 || m_WearRodIndex >= m_RodInven.Length)
		{
			m_WearRodIndex = 0;
		}

		m_WearBaitIndex = PlayerPrefs.GetInt("WearBait", 0);
		if(null == m_BaitInven || m_WearBaitIndex < 0 || m_WearBaitIndex >= m_BaitInven.Length)
		{
			m_WearBaitIndex = 0;
		}

		// Saved options are applied once at start.
		for(OPTIONTYPE eType = OPTIONTYPE.GUIDTEXT; eType < OPTIONTYPE.LAST; eType++)
		{
			SetOptionMene(eType, 1 == GetPrefs(eType.ToString()));
		}
	}

	IEnumerator DelayLoadSaveData()
	{
		yield return new WaitForSeconds(0.1f);
		LoadSaveData();
	}

	#endregion

	#region Coin

	/// <summary>
	/// Adds nVal with unsigned wrap-around, so a purchase passes the negated price and subtracts;
	/// SetCoin(0) only reads. Saves and returns the new total.
	/// </summary>
	public uint SetCoin(uint nVal)
	{
		m_Coins = unchecked(m_Coins + nVal);

		PlayerPrefs.SetInt("Coins", (int)m_Coins);
		PlayerPrefs.Save();

		return m_Coins;
	}

	#endregion

	#region Rod / Bait

	public void SetWearRod(int nIndex)
	{
		m_WearRodIndex = nIndex;
		PlayerPrefs.SetInt("WearRod", m_WearRodIndex);
		PlayerPrefs.Save();
	}

	public void SetWearBait(int nIndex)
	{
		m_WearBaitIndex = nIndex;
		PlayerPrefs.SetInt("WearBait", m_WearBaitIndex);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds nVal to the rod's count (a free -1 stays -1, a count never goes below 0). When the worn
	/// rod runs out, the free rod 0 is worn again.
	/// </summary>
	public void SetRodValue(int nIndex, int nVal)
	{
		if(null == m_RodInven || nIndex < 0 || nIndex >= m_RodInven.Length || null == m_RodInven[nIndex])
		{
			Debug.LogError(string.Format("m_RodInven[{0}] : null", nIndex));
			return;
		}

		if(-1 == m_RodInven[nIndex].m_RodHaveCount)
		{
			return;
		}

		m_RodInven[nIndex].m_RodHaveCount = Mathf.Max(0, m_RodInven[nIndex].m_RodHaveCount + nVal);
		PlayerPrefs.SetInt("RodCount" + nIndex, m_RodInven[nIndex].m_RodHaveCount);
		PlayerPrefs.Save();

		if(0 == m_RodInven[nIndex].m_RodHaveCount && nIndex == m_WearRodIndex)
		{
			SetWearRod(0);

			if(RodManager.instance)
			{
				RodManager.instance.WearRod(0);
			}

			// The main screen's rod icon and level follow the worn rod.
			if(PopupManager.instance && PopupManager.instance.m_PopupRod)
			{
				PopupManager.instance.m_PopupRod.SetFishingMainBGRodInfo();
			}
		}
	}

	/// <summary>
	/// Adds nVal to the bait's count (a free -1 stays -1, a count never goes below 0). When the
	/// worn bait runs out, the free bait 0 is worn again.
	/// </summary>
	public void SetBaitValue(int nIndex, int nVal)
	{
		if(null == m_BaitInven || nIndex < 0 || nIndex >= m_BaitInven.Length || null == m_BaitInven[nIndex])
		{
			Debug.LogError(string.Format("m_BaitInven[{0}] : null", nIndex));
			return;
		}

		if(-1 == m_BaitInven[nIndex].m_BaitHaveCount)
		{
			return;
		}

		m_BaitInven[nIndex].m_BaitHaveCount = Mathf.Max(0, m_BaitInven[nIndex].m_BaitHaveCount + nVal);
		PlayerPrefs.SetInt("BaitCount" + nIndex, m_BaitInven[nIndex].m_BaitHaveCount);
		PlayerPrefs.Save();

		if(0 == m_BaitInven[nIndex].m_BaitHaveCount && nIndex == m_WearBaitIndex)
		{
			SetWearBait(0);

			// The main screen's bait icon and level follow the worn bait.
			if(PopupManager.instance && PopupManager.instance.m_PopupBaitInfo)
			{
				PopupManager.instance.m_PopupBaitInfo.SetFishingMainBGBaitInfo();
			}
		}
	}

	#endregion

	#region Prefs / Option

	public int GetPrefs(string sKey)
	{
		return PlayerPrefs.GetInt(sKey, 0);
	}

	public void SetPrefs(string sKey, int nVal)
	{
		PlayerPrefs.SetInt(sKey, nVal);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Saves the option (1 ON, 0 OFF) and applies it: GUIDTEXT shows or hides the fishing scene's
	/// guide text, the sound options mute or unmute SoundManager's sources.
	/// </summary>
	public void SetOptionMene(OPTIONTYPE eType, bool bFlag)
	{
		SetPrefs(eType.ToString(), bFlag ? 1 : 0);

		switch(eType)
		{
		case OPTIONTYPE.GUIDTEXT:
			{
				// Outside the fishing scene there is nothing to show; SetGuidText reads the option.
				if(FishingScene.instance)
				{
					if(FishingScene.instance.m_GuidText)
					{
						FishingScene.instance.m_GuidText.gameObject.SetActive(bFlag);
					}
					else
					{
						Debug.LogError("FishingScene.instance.m_GuidText : null");
					}
				}
				break;
			}
		case OPTIONTYPE.NATURESOUND:
		case OPTIONTYPE.EFFECTSOUND:
			{
				if(SoundManager.instance)
				{
					AudioSource pSource = (OPTIONTYPE.NATURESOUND == eType) ? SoundManager.instance.m_NatureSoundSourece : SoundManager.instance.m_EffectSoundSourece;
					if(pSource)
					{
						pSource.mute = !bFlag;
					}
					else
					{
						Debug.LogError(string.Format("SoundManager.instance source of {0} : null", eType));
					}
				}
				else
				{
					Debug.LogError("SoundManager.instance : null");
				}
				break;
			}
		}
	}

	#endregion
}
