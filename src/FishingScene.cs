using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// The fishing scene's singleton: holds the main screen, the controller group, the bobber camera,
/// the result panel and the guide text, and starts the scene's popups once the save and the tables
/// are there.
/// </summary>
public class FishingScene : MonoBehaviour
{
	private static FishingScene _instance;
	public static FishingScene instance
	{
		get { return _instance; }
	}

	public FishingMainBG			m_FishingMainBG;
	public BobberControllerGroup	m_BobberControllerGroup;
	public BobberCamera				m_BobberCamera;
	public ResultBG					m_ResultBG;
	public Text						m_GuidText;

	/// <summary>
	/// One line a SetGuidText index: 0 ready, 1 waiting for a bite, 2 bite, 3 fight, 6 fail,
	/// 7 success (4 and 5 are not used).
	/// </summary>
	public string[]					m_sGuidText = new string[]
	{
		"Hold the button to charge, release to cast.",
		"Waiting for a bite... tap to give up.",
		"A bite! Get ready.",
		"Tap while the bar is in the zone!",
		"",
		"",
		"It got away... tap to try again.",
		"Caught it! Tap to continue.",
	};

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
		InitFishingScene();
	}

	#endregion

	/// <summary>
	/// Builds the book, rod and bait lists, refreshes the coin label, opens the tooltip unless its
	/// check was set, and waits for a cast. Retries every 0.1 s until the save is loaded.
	/// </summary>
	void InitFishingScene()
	{
		if(null == GameSaveData.instance || null == LoadDataTable.instance || null == GameSaveData.instance.m_FishInven)
		{
			Debug.Log("GameSaveData.instance : null or LoadDataTable.instance : null");
			StartCoroutine("DelayInitFishingScene");
			return;
		}

		if(PopupManager.instance)
		{
			if(PopupManager.instance.m_PopupBook)
			{
				PopupManager.instance.m_PopupBook.InitFishBook();
			}
			else
			{
				Debug.LogError("PopupManager.instance.m_PopupBook : null");
			}

			if(PopupManager.instance.m_PopupRod)
			{
				PopupManager.instance.m_PopupRod.InitRodInfo();
				PopupManager.instance.m_PopupRod.SetFishingMainBGRodInfo();
			}
			else
			{
				Debug.LogError("PopupManager.instance.m_PopupRod : null");
			}

			if(PopupManager.instance.m_PopupBaitInfo)
			{
				PopupManager.instance.m_PopupBaitInfo.InitBaitInfo();
			}
			else
			{
				Debug.LogError("PopupManager.instance.m_PopupBaitInfo : null");
			}
		}
		else
		{
			Debug.LogError("PopupManager.instance : null");
		}

		if(SceneManager.instance)
		{
			SceneManager.instance.SetGold(0);
		}
		else
		{
			Debug.LogError("SceneManager.instance : null");
		}

		// "ToolTip" is 1 once the popup's check was set.
		if(0 == GameSaveData.instance.GetPrefs("ToolTip"))
		{
			if(PopupManager.instance)
			{
				PopupManager.instance.SetPopup(PopupManager.POPUPTYPE.TOOLTIP);
			}
		}

		FishingWait();
	}

	IEnumerator DelayInitFishingScene()
	{
		yield return new WaitForSeconds(0.1f);
		InitFishingScene();
	}

	/// <summary>
	/// Ready for a cast: result panel hidden, power gauge shown whole and empty.
	/// </summary>
	public void FishingWait()
	{
		if(m_ResultBG)
		{
			m_ResultBG.gameObject.SetActive(false);
		}
		else
		{
			Debug.LogError("m_ResultBG : null");
		}

		if(m_BobberControllerGroup && m_BobberControllerGroup.m_pPowerGauge)
		{
			// A fade still running from the cast would hide the gauge again.
			m_BobberControllerGroup.m_pPowerGauge.StopCoroutine("Fading");
			m_BobberControllerGroup.m_pPowerGauge.FadeAnimation(false);
			m_BobberControllerGroup.m_pPowerGauge.ResetGauge();
		}
		else
		{
			Debug.LogError("m_BobberControllerGroup.m_pPowerGauge : null");
		}

		SetGuidText(0);
	}

	/// <summary>
	/// The line is cast: the power gauge fades out.
	/// </summary>
	public void FishingState()
	{
		if(m_BobberControllerGroup && m_BobberControllerGroup.m_pPowerGauge)
		{
			m_BobberControllerGroup.m_pPowerGauge.FadeAnimation(true);
		}
		else
		{
			Debug.LogError("m_BobberControllerGroup.m_pPowerGauge : null");
		}

		SetGuidText(1);
	}

	/// <summary>
	/// Shows guide line nIndex while the GUIDTEXT option is on; otherwise the guide text is hidden.
	/// </summary>
	public void SetGuidText(int nIndex)
	{
		if(null == m_GuidText)
		{
			Debug.LogError("m_GuidText : null");
			return;
		}

		if(null != m_sGuidText && 0 <= nIndex && nIndex < m_sGuidText.Length)
		{
			m_GuidText.text = m_sGuidText[nIndex];
		}
		else
		{
			Debug.LogError(string.Format("m_sGuidText[{0}] : null", nIndex));
		}

		bool bShow = true;
		if(GameSaveData.instance)
		{
			bShow = (1 == GameSaveData.instance.GetPrefs(GameSaveData.OPTIONTYPE.GUIDTEXT.ToString()));
		}
		m_GuidText.gameObject.SetActive(bShow);
	}

	public void BookGaugeInitAction()
	{
		if(m_FishingMainBG)
		{
			m_FishingMainBG.InitGaugeAction();
		}
		else
		{
			Debug.LogError("m_FishingMainBG : null");
		}
	}
}
