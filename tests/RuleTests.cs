/*
 * Checks single rules of the fight one at a time by setting fields on the live scene objects and
 * then calling the code that reads them. Fight seeds the round, casts and waits for the fight,
 * then sets the fish's HP to a million so that taps can't land the fish through HP. HitWhen waits
 * for a condition on the bar and taps the reel in that frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The rules the jobs rest on, grouped by part.
public class RuleTests : GameTest
{
	static RodManager Rod { get { return RodManager.instance; } }
	static ChamBar Bar { get { return FishingScene.instance.m_BobberControllerGroup.m_pChamBar; } }
	static HpBar Hp { get { return FishingScene.instance.m_BobberControllerGroup.m_pHpBar; } }
	static EventTrigger Reel { get { return Find("RealButton").GetComponent<EventTrigger>(); } }

	static void WaitUntil(System.Func<bool> done, float fSeconds)
	{
		for (float t = 0f; t < fSeconds && !done(); t += Host.FRAME) Engine.Step(Host.FRAME);
		Assert.True(done());
	}

	void Fight(int nSeed = 1)
	{
		StartFishing(nSeed);
		Assert.Null(Host.Pointer("RealButton", true));
		Host.Wait(1f);
		Assert.Null(Host.Pointer("RealButton", false));
		WaitUntil(() => Rod.m_eNowRodState == RodManager.RODSTATE.PULL && Bar.m_eMoveBarState == ChamBar.MOVEBARSTATE.MOVING, 15f);
		// Full HP is raised as well, so only perfect hits or a forced low HP end the fight.
		Hp.m_fFishHP = Hp.m_fFullFishHP = 1e6f;
	}

	static void HitWhen(System.Func<bool> when)
	{
		WaitUntil(when, 3f);
		Reel.Fire(EventTriggerType.PointerDown);
		Reel.Fire(EventTriggerType.PointerUp);
		Engine.Step(Host.FRAME);
	}

	[Fact]
	public void ChamBarRangeGrowsWithLevelShrinksByAFifthAndRegrowsPast25()
	{
		Fight();
		// The starting level gives a range of 120; level 10 gives 126 after InitWidth.
		Assert.Equal(120, Bar.m_nCurGaugeDiff);
		SceneManager.instance.m_nPlayerLevel = 10;
		Bar.InitWidth();
		Assert.Equal(126, Bar.m_nCurGaugeDiff);
		ChamSuccessRange range = Bar.m_pChamSuccessRange;
		HitWhen(() => range.m_bTrigger && !Bar.m_pChamPerfectLine[0].m_bTrigger);
		// A hit in the range but off the perfect line takes a fifth off: 126 less a fifth is
		// 100.8, kept as 100, and the range's width follows.
		Assert.Equal(100, Bar.m_nCurGaugeDiff);
		Assert.Equal(100f, range.m_rtSuccesRange.sizeDelta.x);
		Bar.m_nCurGaugeDiff = 30;
		HitWhen(() => range.m_bTrigger && !Bar.m_pChamPerfectLine[0].m_bTrigger);
		// A fifth off 30 leaves 24, under 25, so the range grows back by an amount from 25 to 74
		// and the combo resets.
		Assert.InRange(Bar.m_nCurGaugeDiff, 24 + 25, 24 + 74);
		Assert.Equal(ChamBar.COMBOHITSTATE.NONE, Bar.m_eComboHitState);
	}

	[Fact]
	public void ThreePerfectHitsOnAnyLineCatchWhateverTheHp()
	{
		Fight();
		ChamPerfectLine line = Bar.m_pChamPerfectLine[0];
		// The extra line is never touched, so three perfect hits on just one of the lines must be
		// enough.
		Bar.m_pChamPerfectLine = new ChamPerfectLine[] { line, new GameObject("FarPerfectLine").AddComponent<ChamPerfectLine>() };
		for (int i = 0; i < 3; i++) HitWhen(() => line.m_bTrigger);
		Assert.Equal(RodManager.FISHRESULT.SUCCESS, Rod.m_eFishReslut);
		Assert.Equal(RodManager.RODSTATE.REALCLOSE, Rod.m_eNowRodState);
	}

	[Fact]
	public void HpFallsByRodPowerAndAccuracyAndStopsAtZero()
	{
		Fight();
		float fPower = LoadDataTable.instance.m_RodData.param[GameSaveData.instance.m_WearRodIndex].ItemPower;
		Hp.HpCalc(0f);
		// At distance 0 a hit takes the rod's power plus 50.
		Assert.Equal(1e6f - fPower - 50f, Hp.m_fFishHP, 1);
		Hp.HpCalc(200f);
		// At distance 200 the bonus falls to 5, checked to one decimal place.
		Assert.Equal(1e6f - 2f * fPower - 50f - 5f, Hp.m_fFishHP, 1);
		Hp.m_fFishHP = 10f;
		// Ten HP is less than one hit, so the fish is caught.
		Hp.HpCalc(0f);
		Assert.Equal(RodManager.FISHRESULT.SUCCESS, Rod.m_eFishReslut);
	}

	[Fact]
	public void PopupManagerShowsExactlyOnePopup()
	{
		StartFishing();
		PopupManager popups = PopupManager.instance;
		popups.SetPopup(PopupManager.POPUPTYPE.ROD);
		// Each popup is checked: only the ROD popup is active.
		for (int i = 0; i < popups.m_goPoup.Length; i++) Assert.Equal(i == (int)PopupManager.POPUPTYPE.ROD, popups.m_goPoup[i].activeSelf);
		popups.SetPopup(PopupManager.POPUPTYPE.OFF);
		Assert.False(popups.m_uiBG.gameObject.activeSelf);
	}

	[Fact]
	public void TheReelIgnoresEarlyReleasesAndOnesAfterTheStateChanged()
	{
		Start();
		Tap("CoverPage");
		Host.Wait(1f);
		Tap("ToolTipOK");
		// Before the tip closes and the rod is ready, a press and release leave the rod closed.
		Assert.Null(Host.Pointer("RealButton", true));
		Assert.Null(Host.Pointer("RealButton", false));
		Assert.Equal(RodManager.RODSTATE.REALCLOSE, Rod.m_eNowRodState);
		Host.Wait(2f);
		Assert.Null(Host.Pointer("RealButton", true));
		Host.Wait(1f);
		Assert.Null(Host.Pointer("RealButton", false));
		Host.Wait(2.5f);
		Reel.Fire(EventTriggerType.PointerDown);
		WaitUntil(() => Rod.m_eNowRodState == RodManager.RODSTATE.PULL, 15f);
		// The release comes after the rod reached PULL, so it sets no result and the rod stays
		// pulling.
		Reel.Fire(EventTriggerType.PointerUp);
		Assert.Equal(RodManager.FISHRESULT.NONE, Rod.m_eFishReslut);
		Assert.Equal(RodManager.RODSTATE.PULL, Rod.m_eNowRodState);
	}

	[Fact]
	public void TheZoneIsClampedToTheRodAndTheFishComesFromIt()
	{
		StartFishing();
		PowerGauge gauge = FishingScene.instance.m_BobberControllerGroup.m_pPowerGauge;
		Reel.Fire(EventTriggerType.PointerDown);
		Host.Wait(0.5f);
		// Setting the top power just before the release makes the cast reach the rod's farthest
		// zone.
		gauge.m_nSelectPower = gauge.m_uiPowerGauge.Length - 1;
		Reel.Fire(EventTriggerType.PointerUp);
		RodData.Param rod = LoadDataTable.instance.m_RodData.param[0];
		Assert.Equal(rod.ZoneMax, (int)Rod.m_eLiveZone);
		FishData.Param fish = LoadDataTable.instance.m_FishData.param[Rod.m_SuccessFishType];
		Assert.Equal(rod.ZoneMax, fish.LiveZone);
		Assert.NotEqual("FreeCoin", fish.FishFeature);
	}
}
