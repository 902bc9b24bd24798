using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The round's state machine. RealButton and ChamBar request states, and RodAnimator reports the
/// end of each rod animation through RodAnimatorEnd, which moves the round on:
/// cast, bobber in the water, bite, fight, reel closed, result.
/// </summary>
public class RodManager : MonoBehaviour
{
	private static RodManager _instance;
	public static RodManager instance
	{
		get { return _instance; }
	}

	public enum RODSTATE
	{
		REALCLOSE = 0,	// reel closed, ready to cast
		CAST,			// line thrown
		CASTWAIT,		// bobber in the water, waiting for a bite
		BAIT,			// a fish bites
		PULL,			// fight
	}

	public enum FISHRESULT
	{
		NONE = 0,
		SUCCESS,
		FAIL,
		GIVEUP,
	}

	/// <summary>
	/// Values match the tables' LiveZone, ZoneMin and ZoneMax; the name is shown by ZoneTextEffect.
	/// </summary>
	public enum LIVEZONETYPE
	{
		SHORE = 0,
		BAY,
		REEF,
		DEEP,
	}

	public RodAnimator			m_pRodAnimator;
	public RodFish				m_pRodFish;
	public RodBobber			m_pRodBobber;
	public BobberBiteing		m_pBobberBiteing;
	public WaterPong			m_pWaterPong;
	public ZoneTextEffect		m_pZoneTextEffect;

	// The bobber lands at the SHORE position plus one step a farther zone.
	public Vector3				m_vZoneStartPosition	= new Vector3(0f, 0f, 20f);
	public Vector3				m_vZoneStepPosition		= new Vector3(0f, 0f, 10f);
	// Chance that the hooked fish is one that takes the worn bait (when the zone has one).
	public float				m_fBaitFishRate			= 0.7f;

	public RODSTATE				m_eNowRodState			= RODSTATE.REALCLOSE;
	public FISHRESULT			m_eFishReslut			= FISHRESULT.NONE;
	public LIVEZONETYPE			m_eLiveZone				= LIVEZONETYPE.SHORE;
	public Vector3				m_vFishStartPosition	= Vector3.zero;
	public int					m_SuccessFishType		= 0;		// hooked fish's row in the fish table

	private RodData.Param		m_WearRodData			= null;
	private List<int>			m_ZoneFish				= new List<int>();
	private List<int>			m_BaitFish				= new List<int>();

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
		InitWearRod();
	}

	#endregion

	#region Rod

	/// <summary>
	/// Wears the saved rod once GameSaveData and the tables are there, retrying every 0.1 s.
	/// </summary>
	void InitWearRod()
	{
		if(GameSaveData.instance && LoadDataTable.instance)
		{
			WearRod(GameSaveData.instance.m_WearRodIndex);
		}
		else
		{
			Debug.Log("GameSaveData.instance : null or LoadDataTable.instance : null");
			StartCoroutine("DelayInitWearRod");
		}
	}

	IEnumerator DelayInitWearRod()
	{
		yield return new WaitForSeconds(0.1f);
		InitWearRod();
	}

	/// <summary>
	/// Keeps the rod row whose ZoneMin..ZoneMax bound the cast.
	/// </summary>
	public void WearRod(int nIndex)
	{
		if(LoadDataTable.instance && LoadDataTable.instance.m_RodData && null != LoadDataTable.instance.m_RodData.param)
		{
			if(0 <= nIndex && nIndex < LoadDataTable.instance.m_RodData.param.Count)
			{
				m_WearRodData = LoadDataTable.instance.m_RodData.param[nIndex];
			}
			else
			{
				Debug.LogError(string.Format("WearRod - nIndex : {0}", nIndex));
			}
		}
		else
		{
			Debug.LogError("LoadDataTable.instance.m_RodData : null");
		}
	}

	#endregion

	#region State

	public void SetRodState(RODSTATE eState)
	{
		Debug.Log(string.Format("SetRodState : {0}, m_eNowRodState : {1}", eState, m_eNowRodState));

		switch(eState)
		{
		case RODSTATE.CAST:
			{
				// A cast only starts from a closed reel.
				if(m_eNowRodState != RODSTATE.REALCLOSE)
				{
					return;
				}

				m_eNowRodState = RODSTATE.CAST;
				m_eFishReslut = FISHRESULT.NONE;
				SetCastZone();
				SetHookFish();
				PlayEffectSound(SoundManager.EFFECTSOUND.THROW);
				PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.STARTWAITNEXTCAST);
				break;
			}
		case RODSTATE.REALCLOSE:
			{
				// Asked again by RealButton's CAST reset once the reel is closed: nothing to do.
				if(m_eNowRodState == RODSTATE.REALCLOSE)
				{
					return;
				}

				// A give-up before the bite cancels it.
				StopCoroutine("DelayFishBite");

				if(m_eNowRodState == RODSTATE.PULL)
				{
					if(m_pRodAnimator && m_pRodAnimator.m_eNowRodAnimationType == RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL2)
					{
						PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.PULL2NEXTREALCLOSE);
					}
					else
					{
						PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.PULL1NEXTREALCLOSE);
					}
				}
				else
				{
					PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.CASTWAITNEXTREALCLOSE);
				}

				m_eNowRodState = RODSTATE.REALCLOSE;
				break;
			}
		default:
			{
				m_eNowRodState = eState;
				break;
			}
		}
	}

	/// <summary>
	/// Called by RodAnimator when the animation it plays has finished.
	/// </summary>
	public void RodAnimatorEnd()
	{
		if(null == m_pRodAnimator)
		{
			Debug.LogError("m_pRodAnimator : null");
			return;
		}

		Debug.Log(string.Format("RodAnimatorEnd : {0}, m_eNowRodState : {1}", m_pRodAnimator.m_eNowRodAnimationType, m_eNowRodState));

		switch(m_pRodAnimator.m_eNowRodAnimationType)
		{
		case RodAnimator.RODANIMATIONTYPE.STARTWAITNEXTCAST:
			if(m_eNowRodState == RODSTATE.CAST)
			{
				CastWait();
			}
			break;

		case RodAnimator.RODANIMATIONTYPE.CASTNEXTCASTWAIT:
			// The bobber has landed: the hooked fish bites after its bait time.
			if(m_eNowRodState == RODSTATE.CASTWAIT)
			{
				StartCoroutine("DelayFishBite");
			}
			break;

		case RodAnimator.RODANIMATIONTYPE.CASTWAITNEXTBAIT:
			if(m_eNowRodState == RODSTATE.BAIT)
			{
				FishPull();
			}
			break;

		case RodAnimator.RODANIMATIONTYPE.CASTWAITNEXTREALCLOSE:
		case RodAnimator.RODANIMATIONTYPE.PULL1NEXTREALCLOSE:
		case RodAnimator.RODANIMATIONTYPE.PULL2NEXTREALCLOSE:
			PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.REALCLOSENEXTSTARTWAIT);
			break;

		case RodAnimator.RODANIMATIONTYPE.REALCLOSENEXTSTARTWAIT:
			if(m_eNowRodState == RODSTATE.REALCLOSE)
			{
				RoundEnd();
			}
			break;
		}
	}

	#endregion

	#region Round

	/// <summary>
	/// The gauge's power maps evenly onto the zones, bounded by the worn rod's ZoneMin..ZoneMax; a
	/// farther zone puts the bobber farther out.
	/// </summary>
	void SetCastZone()
	{
		int nZoneCount = (int)LIVEZONETYPE.DEEP + 1;
		int nZone = 0;

		PowerGauge pPowerGauge = null;
		if(FishingScene.instance && FishingScene.instance.m_BobberControllerGroup)
		{
			pPowerGauge = FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge;
		}

		if(pPowerGauge && null != pPowerGauge.m_uiPowerGauge && 0 < pPowerGauge.m_uiPowerGauge.Length)
		{
			int nPower = Mathf.Clamp(pPowerGauge.m_nSelectPower, 0, pPowerGauge.m_uiPowerGauge.Length - 1);
			nZone = nPower * nZoneCount / pPowerGauge.m_uiPowerGauge.Length;
		}
		else
		{
			Debug.LogError("FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge : null");
		}

		if(null != m_WearRodData)
		{
			nZone = Mathf.Clamp(nZone, m_WearRodData.ZoneMin, m_WearRodData.ZoneMax);
		}
		else
		{
			Debug.LogError("m_WearRodData : null");
		}

		m_eLiveZone = (LIVEZONETYPE)Mathf.Clamp(nZone, 0, nZoneCount - 1);
		m_vFishStartPosition = m_vZoneStartPosition + m_vZoneStepPosition * (int)m_eLiveZone;

		Debug.Log(string.Format("SetCastZone - m_eLiveZone : {0}, m_vFishStartPosition : {1}", m_eLiveZone, m_vFishStartPosition));
	}

	/// <summary>
	/// Hooks a random fish of the zone (never the FreeCoin row), preferring one whose BaitName is
	/// the worn bait.
	/// </summary>
	void SetHookFish()
	{
		if(null == LoadDataTable.instance || null == LoadDataTable.instance.m_FishData || null == LoadDataTable.instance.m_FishData.param)
		{
			Debug.LogError("LoadDataTable.instance.m_FishData : null");
			return;
		}

		string sBaitName = string.Empty;
		if(GameSaveData.instance && LoadDataTable.instance.m_BaitData && null != LoadDataTable.instance.m_BaitData.param)
		{
			if(0 <= GameSaveData.instance.m_WearBaitIndex && GameSaveData.instance.m_WearBaitIndex < LoadDataTable.instance.m_BaitData.param.Count)
			{
				sBaitName = LoadDataTable.instance.m_BaitData.param[GameSaveData.instance.m_WearBaitIndex].ENG_BaitName;
			}
		}

		List<FishData.Param> pFishList = LoadDataTable.instance.m_FishData.param;
		m_ZoneFish.Clear();
		m_BaitFish.Clear();
		for(int i = 0; i < pFishList.Count; i++)
		{
			if(null == pFishList[i] || "FreeCoin" == pFishList[i].FishFeature || pFishList[i].LiveZone != (int)m_eLiveZone)
			{
				continue;
			}

			m_ZoneFish.Add(i);
			if(sBaitName == pFishList[i].BaitName)
			{
				m_BaitFish.Add(i);
			}
		}

		// A zone with no fish falls back to every fish.
		if(0 == m_ZoneFish.Count)
		{
			Debug.LogError(string.Format("SetHookFish - no fish in {0}", m_eLiveZone));
			for(int i = 0; i < pFishList.Count; i++)
			{
				if(null != pFishList[i] && "FreeCoin" != pFishList[i].FishFeature)
				{
					m_ZoneFish.Add(i);
				}
			}
		}

		if(0 < m_BaitFish.Count && Random.Range(0f, 1f) < m_fBaitFishRate)
		{
			m_SuccessFishType = m_BaitFish[Random.Range(0, m_BaitFish.Count)];
		}
		else if(0 < m_ZoneFish.Count)
		{
			m_SuccessFishType = m_ZoneFish[Random.Range(0, m_ZoneFish.Count)];
		}

		Debug.Log(string.Format("SetHookFish - m_SuccessFishType : {0}, bait : {1}", m_SuccessFishType, sBaitName));
	}

	/// <summary>
	/// The line is out: the bobber lands with a splash and the zone's name shows.
	/// </summary>
	void CastWait()
	{
		m_eNowRodState = RODSTATE.CASTWAIT;
		PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.CASTNEXTCASTWAIT);

		// RodBobber and BobberBiteing place and bob the bobber on their OnEnable.
		SetBobberActive(true);

		if(m_pWaterPong)
		{
			m_pWaterPong.SetPostion(m_vFishStartPosition);
			m_pWaterPong.SetWaterPongActive(true);
			m_pWaterPong.HideDelayWaterPong();
		}
		else
		{
			Debug.LogError("m_pWaterPong : null");
		}

		PlayEffectSound(SoundManager.EFFECTSOUND.IN);

		if(m_pZoneTextEffect)
		{
			m_pZoneTextEffect.StartFadeMove(m_eLiveZone);
		}
		else
		{
			Debug.LogError("m_pZoneTextEffect : null");
		}
	}

	IEnumerator DelayFishBite()
	{
		float fBaitTime = 0f;
		if(LoadDataTable.instance && null != LoadDataTable.instance.m_FishData && null != LoadDataTable.instance.m_FishData.param)
		{
			FishData.Param pFish = LoadDataTable.instance.m_FishData.param[m_SuccessFishType];
			fBaitTime = Random.Range(pFish.BaitMinTime, pFish.BaitMaxTime);
		}
		else
		{
			Debug.LogError("LoadDataTable.instance.m_FishData : null");
		}

		yield return new WaitForSeconds(fBaitTime);
		FishBite();
	}

	/// <summary>
	/// The fish bites: the bobber dips and the bell rings.
	/// </summary>
	void FishBite()
	{
		if(m_eNowRodState != RODSTATE.CASTWAIT)
		{
			return;
		}

		m_eNowRodState = RODSTATE.BAIT;
		PlayRodAnimation(RodAnimator.RODANIMATIONTYPE.CASTWAITNEXTBAIT);

		if(m_pBobberBiteing)
		{
			m_pBobberBiteing.SetBobberBateState(BobberBiteing.BOBBERBATESTATE.STEP2);
		}
		else
		{
			Debug.LogError("m_pBobberBiteing : null");
		}

		PlayEffectSound(SoundManager.EFFECTSOUND.BELL);

		if(FishingScene.instance)
		{
			FishingScene.instance.SetGuidText(2);
		}
		else
		{
			Debug.LogError("FishingScene.instance : null");
		}
	}

	/// <summary>
	/// The fish is on the hook: the fight opens and ChamBar takes over until it ends the round.
	/// </summary>
	void FishPull()
	{
		m_eNowRodState = RODSTATE.PULL;
		PlayRodAnimation((0 == Random.Range(0, 2)) ? RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL1 : RodAnimator.RODANIMATIONTYPE.BAITNEXTPULL2);
		PlayEffectSound(SoundManager.EFFECTSOUND.BITE);

		if(null == FishingScene.instance || null == FishingScene.instance.m_BobberControllerGroup)
		{
			Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
			return;
		}

		BobberControllerGroup pGroup = FishingScene.instance.m_BobberControllerGroup;
		if(pGroup.m_uiChamControllerBG)
		{
			pGroup.m_uiChamControllerBG.gameObject.SetActive(true);
		}
		else
		{
			Debug.LogError("m_uiChamControllerBG : null");
		}

		if(pGroup.m_urBobberCamera)
		{
			pGroup.m_urBobberCamera.gameObject.SetActive(true);
		}
		else
		{
			Debug.LogError("m_urBobberCamera : null");
		}

		if(FishingScene.instance.m_BobberCamera)
		{
			FishingScene.instance.m_BobberCamera.SetFade(BobberCamera.FADESTATE.IN);
		}
		else
		{
			Debug.LogError("FishingScene.instance.m_BobberCamera : null");
		}

		if(pGroup.m_pHpBar)
		{
			pGroup.m_pHpBar.SetHpRatio(1f);
			// Both arguments are ignored; the hooked fish's row gives the HP.
			pGroup.m_pHpBar.SetFullFishHp(5, 50);
		}
		else
		{
			Debug.LogError("m_pHpBar : null");
		}

		// ChamBar resets on its OnEnable (its first Awake hides it, so it is shown after the BG),
		// then InitWidth starts the marker.
		if(pGroup.m_pChamBar)
		{
			pGroup.m_pChamBar.gameObject.SetActive(true);
			pGroup.m_pChamBar.InitWidth();
		}
		else
		{
			Debug.LogError("m_pChamBar : null");
		}

		if(pGroup.m_pRealButton)
		{
			pGroup.m_pRealButton.SetButtonState(RealButton.REALBUTTONSTATE.START);
		}
		else
		{
			Debug.LogError("m_pRealButton : null");
		}

		FishingScene.instance.SetGuidText(3);
	}

	/// <summary>
	/// The reel is closed and the rod back at rest: bobber and fight view go, and the result shows
	/// (a give-up goes straight back to waiting).
	/// </summary>
	void RoundEnd()
	{
		Debug.Log(string.Format("RoundEnd - m_eFishReslut : {0}, m_SuccessFishType : {1}", m_eFishReslut, m_SuccessFishType));

		SetBobberActive(false);

		if(null == FishingScene.instance)
		{
			Debug.LogError("FishingScene.instance : null");
			return;
		}

		// As ChamBar.FinishSucessCham does; ChamBar goes with its parent m_uiChamControllerBG (hiding
		// it alone before its first Awake would make that Awake hide it again at the next fight).
		BobberControllerGroup pGroup = FishingScene.instance.m_BobberControllerGroup;
		if(pGroup)
		{
			if(pGroup.m_urBobberCamera) pGroup.m_urBobberCamera.gameObject.SetActive(false);
			if(pGroup.m_uiChamControllerBG) pGroup.m_uiChamControllerBG.gameObject.SetActive(false);
		}
		else
		{
			Debug.LogError("FishingScene.instance.m_BobberControllerGroup : null");
		}

		switch(m_eFishReslut)
		{
		case FISHRESULT.SUCCESS:
		case FISHRESULT.FAIL:
			{
				if(null == FishingScene.instance.m_ResultBG)
				{
					Debug.LogError("FishingScene.instance.m_ResultBG : null");
					return;
				}

				FishingScene.instance.m_ResultBG.gameObject.SetActive(true);

				if(m_eFishReslut == FISHRESULT.FAIL)
				{
					FishingScene.instance.m_ResultBG.ReslutView(ResultBG.RESULTLSTATE.FAIL);
					return;
				}

				FishingScene.instance.m_ResultBG.ReslutView(ResultBG.RESULTLSTATE.SUCCESS);

				// The success fade that ChamBar.FinishSucessCham started goes out as the result shows.
				if(FishMainCamera.instance)
				{
					FishMainCamera.instance.m_bCheckTest = true;
				}
				else
				{
					Debug.LogError("FishMainCamera.instance : null");
				}

				// Counted after the success sound and the result have read the old count.
				PopupBookItem pBookItem = null;
				if(PopupManager.instance && PopupManager.instance.m_PopupBook && null != PopupManager.instance.m_PopupBook.m_ViewItems
					&& PopupManager.instance.m_PopupBook.m_ViewItems.TryGetValue(m_SuccessFishType, out pBookItem) && pBookItem)
				{
					pBookItem.AddCountSuccessFish();
				}
				else
				{
					Debug.LogError(string.Format("PopupManager.instance.m_PopupBook.m_ViewItems[{0}] : null", m_SuccessFishType));
				}
				break;
			}
		default:
			{
				if(pGroup && pGroup.m_pRealButton)
				{
					pGroup.m_pRealButton.SetButtonState(RealButton.REALBUTTONSTATE.CAST);
				}
				else
				{
					Debug.LogError("m_pRealButton : null");
				}

				FishingScene.instance.FishingWait();
				break;
			}
		}
	}

	#endregion

	#region Helper

	void SetBobberActive(bool bFlag)
	{
		if(m_pRodBobber)
		{
			m_pRodBobber.gameObject.SetActive(bFlag);
		}
		else
		{
			Debug.LogError("m_pRodBobber : null");
		}

		if(m_pBobberBiteing)
		{
			m_pBobberBiteing.gameObject.SetActive(bFlag);
		}
		else
		{
			Debug.LogError("m_pBobberBiteing : null");
		}
	}

	void PlayRodAnimation(RodAnimator.RODANIMATIONTYPE eType)
	{
		if(m_pRodAnimator)
		{
			m_pRodAnimator.SetAnimationType(eType);
		}
		else
		{
			Debug.LogError("m_pRodAnimator : null");
		}
	}

	void PlayEffectSound(SoundManager.EFFECTSOUND eSound)
	{
		if(SoundManager.instance)
		{
			SoundManager.instance.PlayEffectSound(eSound, true);
		}
		else
		{
			Debug.Log("SoundManager.instance : null");
		}
	}

	#endregion
}
