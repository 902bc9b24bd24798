/*
 * Plays whole fishing rounds through the live scene: cast, wait for the fight, hit or miss the
 * reel, then check the result panel, saved counts, sounds and coin payouts. Each test starts with
 * StartFishing, and the helpers step the engine frame by frame so the game's own timers drive
 * every state change. WaitForTheFight marks the point where reel taps start to count as hits or
 * misses. Tests that seed PlayerPrefs point it at the test's file first so the seeded values are
 * there when the scene loads.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Xunit;

public class RoundTests : GameTest
{
	/// <summary>
	/// Read through the singletons on every call, so each test sees the instance of the scene it
	/// started.
	/// </summary>
	static RodManager Rod { get { return RodManager.instance; } }
	static ChamBar Bar { get { return FishingScene.instance.m_BobberControllerGroup.m_pChamBar; } }
	static ResultBG Result { get { return FishingScene.instance.m_ResultBG; } }

	static void Cast(float fHold = 1f)
	{
		// Host.Pointer gives null when the press reaches the button and a reason string otherwise,
		// as the covered-button check further down shows, so null proves the cast went through.
		Assert.Null(Host.Pointer("RealButton", true));
		Host.Wait(fHold);
		Assert.Null(Host.Pointer("RealButton", false));
	}

	// A quick tap on the reel button: down and up in one frame, as a finger does.
	static void Reel()
	{
		EventTrigger t = Find("RealButton").GetComponent<EventTrigger>();
		t.Fire(EventTriggerType.PointerDown);
		t.Fire(EventTriggerType.PointerUp);
		Engine.Step(Host.FRAME);
	}

	/// <summary>
	/// Steps one frame at a time until done holds or fSeconds runs out, then checks done once more
	/// so a timeout fails the test; if done already holds, no frame is stepped.
	/// </summary>
	static void WaitUntil(Func<bool> done, float fSeconds)
	{
		for (float t = 0f; t < fSeconds && !done(); t += Host.FRAME) Engine.Step(Host.FRAME);
		Assert.True(done());
	}

	static void WaitForTheFight()
	{
		// The fight has begun only once the rod is pulling and the bar's marker moves; 15 seconds
		// leaves room for the wait before a bite.
		WaitUntil(() => Rod.m_eNowRodState == RodManager.RODSTATE.PULL && Bar.m_eMoveBarState == ChamBar.MOVEBARSTATE.MOVING, 15f);
	}

	[Fact]
	public void ACastCountsUsesAndLandsTheBobberInTheZone()
	{
		PlayerPrefs.path = m_sPrefs;
		PlayerPrefs.SetInt("Coins", 1000);
		PlayerPrefs.SetInt("BaitCount1", 10);
		PlayerPrefs.SetInt("WearBait", 1);
		StartFishing();
		Cast();
		// Ten baits less the one used by the cast shows as "9".
		Assert.Equal("9", FishingScene.instance.m_FishingMainBG.m_BaitText.text);
		Assert.Equal("ROD", FishingScene.instance.m_FishingMainBG.m_RodText.text);
		WaitUntil(() => Rod.m_eNowRodState == RodManager.RODSTATE.CASTWAIT, 5f);
		Assert.True(Shown("Bobber"));
		Assert.Equal(Rod.m_eLiveZone.ToString(), TextOf("ZoneText"));
		Assert.Contains("IN", SoundManager.instance.m_EffectSoundSourece.played);
	}

	[Fact]
	public void PerfectHitsCatchTheFishAndTapOnPays()
	{
		StartFishing();
		Cast();
		WaitForTheFight();
		ChamPerfectLine line = Bar.m_pChamPerfectLine[0];
		// Up to three hits, each timed to the first perfect line, stopping early once a result is
		// set.
		for (int i = 0; i < 3 && Rod.m_eFishReslut == RodManager.FISHRESULT.NONE; i++)
		{
			WaitUntil(() => line.m_bTrigger, 3f);
			Reel();
		}
		Assert.Equal(RodManager.FISHRESULT.SUCCESS, Rod.m_eFishReslut);
		WaitUntil(() => Result.gameObject.activeInHierarchy, 5f);
		// The result panel appears under a fade, so the name and sounds are checked only after the
		// fade is gone.
		WaitUntil(() => !Shown("SuccessFade"), 1f);
		int nFish = Rod.m_SuccessFishType;
		Assert.Equal(LoadDataTable.instance.m_FishData.param[nFish].ENG_FishName, Result.m_FishName.text);
		Assert.Contains("NEWSUCCESS", SoundManager.instance.m_EffectSoundSourece.played);
		Assert.Equal(1, GameSaveData.instance.GetPrefs("FISHCOUNT" + nFish));
		Application.screenshotFolder = Directory.CreateTempSubdirectory().FullName;
		// Only calls made after this count are checked, so earlier broadcasts can't satisfy the
		// asserts.
		int nCalls = AndroidJavaObject.calls.Count;
		Find("CaptureButton").GetComponent<Button>().Press();
		// The press itself sends no broadcast; it comes a frame later, together with the single
		// screenshot file.
		Assert.DoesNotContain(AndroidJavaObject.calls.GetRange(nCalls, AndroidJavaObject.calls.Count - nCalls), c => c.Contains("sendBroadcast"));
		Engine.Step(Host.FRAME);
		Assert.Single(Directory.GetFiles(Application.screenshotFolder));
		Assert.Contains(AndroidJavaObject.calls.GetRange(nCalls, AndroidJavaObject.calls.Count - nCalls), c => c.Contains("sendBroadcast"));
		Directory.Delete(Application.screenshotFolder, true);
		uint nCoins = GameSaveData.instance.m_Coins;
		Tap("ResultContinue");
		Host.Wait(2f);
		// Continue adds exactly the panel's success reward to the saved coins.
		Assert.Equal(nCoins + (uint)Result.m_SuccessReWardCoin, GameSaveData.instance.m_Coins);
		Assert.False(Result.gameObject.activeInHierarchy);
		Assert.True(FishingScene.instance.m_FishingMainBG.m_NewFishBookGauge.fillAmount > 0f);
	}

	[Fact]
	public void AMissFailsAndTheFailPanelPagesItsTips()
	{
		StartFishing();
		Cast();
		WaitForTheFight();
		// Waiting until the marker is outside the success range and left of -200 makes the tap a
		// sure miss.
		WaitUntil(() => !Bar.m_pChamSuccessRange.m_bTrigger && Bar.m_uiChamMoveBar.rectTransform.localPosition.x < -200f, 3f);
		Reel();
		Assert.Equal(RodManager.FISHRESULT.FAIL, Rod.m_eFishReslut);
		WaitUntil(() => Result.gameObject.activeInHierarchy, 5f);
		Tap("FailTipButton");
		Assert.True(Result.m_FailToolTip.gameObject.activeInHierarchy);
		UnityEngine.Sprite first = Result.m_FailToolTip.sprite;
		Tap("FailTipPage");
		// Paging the fail tips swaps the shown sprite.
		Assert.NotEqual(first, Result.m_FailToolTip.sprite);
	}

	[Fact]
	public void AFeatureFishCaughtAgainAfterAFailShowsItsBadge()
	{
		PlayerPrefs.path = m_sPrefs;
		// Fish 5 counts as already caught once.
		PlayerPrefs.SetInt("FISHCOUNT5", 1);
		StartFishing();
		Cast();
		WaitForTheFight();
		// With no taps the round ends by itself, here checked to be a fail.
		WaitUntil(() => Result.gameObject.activeInHierarchy, 10f);
		Assert.Equal(RodManager.FISHRESULT.FAIL, Rod.m_eFishReslut);
		Tap("ResultContinue");
		Cast();
		WaitForTheFight();
		// Forcing the fish type before the hits makes the catch fish 5, which is what brings up
		// the badge.
		Rod.m_SuccessFishType = 5;
		for (int i = 0; i < 3 && Rod.m_eFishReslut == RodManager.FISHRESULT.NONE; i++)
		{
			WaitUntil(() => Bar.m_pChamPerfectLine[0].m_bTrigger, 3f);
			Reel();
		}
		WaitUntil(() => Result.gameObject.activeInHierarchy, 5f);
		Assert.True(Result.m_TargetNew[0].gameObject.activeInHierarchy);
		Assert.Equal(Result.m_TargetNews[2], Result.m_TargetNew[0].sprite);
	}

	[Fact]
	public void TheMarkerRunningOffFails()
	{
		StartFishing();
		Cast();
		WaitForTheFight();
		WaitUntil(() => Rod.m_eFishReslut == RodManager.FISHRESULT.FAIL, 3f);
		WaitUntil(() => Result.gameObject.activeInHierarchy, 5f);
		// Once the result panel is up it lies over the reel button and takes the press.
		Assert.Equal("RealButton is covered by ResultBG", Host.Pointer("RealButton", true));
	}

	[Fact]
	public void ATapWhileWaitingGivesUp()
	{
		StartFishing();
		Cast();
		// Three seconds in, the bobber is still waiting, so a tap here gives up instead of
		// hooking.
		Host.Wait(3f);
		Reel();
		Assert.Equal(RodManager.FISHRESULT.GIVEUP, Rod.m_eFishReslut);
		RealButton button = FishingScene.instance.m_BobberControllerGroup.m_pRealButton;
		// The round is over once the reel button is back to its cast sprite; the bobber, the
		// result panel and the guide text are then checked as reset.
		WaitUntil(() => button.m_uiRealButton.sprite == button.m_usRealButton[(int)RealButton.REALBUTTONSTATE.CAST], 5f);
		Assert.False(Shown("Bobber"));
		Assert.False(Result.gameObject.activeInHierarchy);
		Assert.Equal(FishingScene.instance.m_sGuidText[0], FishingScene.instance.m_GuidText.text);
	}
}
