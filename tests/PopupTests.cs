/*
 * Drives the fishing scene's popups by taps: the fish book, the rod and bait shops, pause with its
 * options, more games, the tooltip, the back key, the ad buttons, and a save that outlasts a
 * restart. Each test runs on its own fresh prefs file, which StartWith can seed with one value
 * before the game loads it. Engine.Reset between two starts in one test ends the first run but
 * leaves the prefs file, so the second start reads what the first one saved.
 */
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	static FishingMainBG Main { get { return FishingScene.instance.m_FishingMainBG; } }
	static PopupManager.POPUPTYPE Open { get { return PopupManager.instance.m_ePopupType; } }

	void StartWith(string sKey, int nValue)
	{
		// Pointing PlayerPrefs at the test's file first makes the value land in the file the start
		// will load.
		PlayerPrefs.path = m_sPrefs;
		PlayerPrefs.SetInt(sKey, nValue);
		StartFishing();
	}

	[Fact]
	public void TheBookShowsTilesCollectionAndDetail()
	{
		StartWith("FISHCOUNT0", 2);
		// Fish 0 comes from the seeded file and fish 5 from the running save; the reset and second
		// start make the book load both from the file.
		GameSaveData.instance.SetPrefs("FISHCOUNT5", 1);
		Engine.Reset();
		StartFishing();
		Tap("FishBookButton");
		PopupBook book = PopupManager.instance.m_PopupBook;
		Assert.Equal(PopupManager.POPUPTYPE.BOOK, Open);
		// One visible tile is expected for each row of fish data.
		Assert.Equal(LoadDataTable.instance.m_FishData.param.Count, Engine.objects.FindAll(o => o.name == "BookTile" && o.activeInHierarchy).Count);
		Assert.Equal("3", book.m_FishCollectdionCountText.text);
		Assert.Equal("8%", book.m_FishCollectionGaugeText.text);
		// The main screen's book gauge mirrors the fill of the book's own bar.
		Assert.Equal(book.m_FishCollectionGaugeBar.fillAmount, Main.m_NewFishBookGauge.fillAmount);
		// The sixth tile opens the detail for fish row 5, whose English name then appears in the
		// shown text.
		Tap("BookTile", 5);
		Assert.True(book.m_PopupBookItemInfo.gameObject.activeInHierarchy);
		Assert.Contains(Host.Show(), s => s.Contains(LoadDataTable.instance.m_FishData.param[5].ENG_FishName));
		Tap("BookInfoClose");
		Assert.False(book.m_PopupBookItemInfo.gameObject.activeInHierarchy);
		Tap("BookBack");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
	}

	[Fact]
	public void TheRodShopBuysEquipsAndAsksForCoins()
	{
		StartFishing();
		Tap("BaitInfoButton");
		// Buying bait 1 first costs 50, as the bait test's 100 to 50 shows, which leaves the 950
		// the rod shop displays.
		Tap("BaitTile", 1);
		Tap("BaitBuyUse");
		Tap("BaitClose");
		Tap("RodInfoButton");
		Assert.Equal("950", TextOf("RodCoins"));
		Tap("RodTile", 2);
		// Rod row 2 costs 600, gives 40 uses and is worn at once; the level text shows 3, one
		// above the row index.
		Tap("RodBuyUse");
		Assert.Equal(950u - 600u, GameSaveData.instance.m_Coins);
		Assert.Equal(40, GameSaveData.instance.m_RodInven[2].m_RodHaveCount);
		Assert.Equal(2, GameSaveData.instance.m_WearRodIndex);
		Assert.Contains("3", Main.m_RodTextLevel.text);
		Assert.Equal("40", Main.m_RodText.text);
		// A second press on a rod already owned closes the shop without charging again.
		Tap("RodBuyUse");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		Assert.Equal(350u, GameSaveData.instance.m_Coins);
		Tap("RodInfoButton");
		// Choosing the free row 0 already shows ROD instead of a count on the main screen, and
		// confirming wears it.
		Tap("RodTile", 0);
		Assert.Equal("ROD", Main.m_RodText.text);
		Tap("RodBuyUse");
		Assert.Equal(0, GameSaveData.instance.m_WearRodIndex);
		Tap("RodInfoButton");
		Tap("RodTile", 4);
		// Rod row 4 costs more than the 350 left, so the need-more-coins popup opens and no coins
		// are taken.
		Tap("RodBuyUse");
		Assert.Equal(PopupManager.POPUPTYPE.NEEDMORECOINS, Open);
		Assert.Equal(350u, GameSaveData.instance.m_Coins);
		Tap("NeedCoinsClose");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
	}

	[Fact]
	public void TheRodShopListsOtherRodTypesOutAndKeepsEachTileOnItsRow()
	{
		Start();
		// Row 1 is made another rod type before the shop is built, so it drops out of the list and
		// tile 1 now stands for row 2, whose purchase gives 40 uses and is worn.
		LoadDataTable.instance.m_RodData.param[1].RodType = 1;
		Tap("CoverPage");
		Host.Wait(2.5f);
		Tap("ToolTipOK");
		Tap("RodInfoButton");
		Assert.Equal(LoadDataTable.instance.m_RodData.param.Count - 1, Engine.objects.FindAll(o => o.name == "RodTile" && o.activeInHierarchy).Count);
		Tap("RodTile", 1);
		Tap("RodBuyUse");
		Assert.Equal(40, GameSaveData.instance.m_RodInven[2].m_RodHaveCount);
		Assert.Equal(2, GameSaveData.instance.m_WearRodIndex);
	}

	[Fact]
	public void TheBaitShopBuysAndAsksForCoins()
	{
		StartWith("Coins", 100);
		Tap("BaitInfoButton");
		Tap("BaitTile", 1);
		// With 100 coins, bait row 1 costs 50, gives 10 and is worn, showing level 2.
		Tap("BaitBuyUse");
		Assert.Equal(50u, GameSaveData.instance.m_Coins);
		Assert.Equal(10, GameSaveData.instance.m_BaitInven[1].m_BaitHaveCount);
		Assert.Contains("2", Main.m_BaitLevelText.text);
		// Pressing buy again on owned bait closes the shop with no charge and no added bait.
		Tap("BaitBuyUse");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		Assert.Equal(50u, GameSaveData.instance.m_Coins);
		Assert.Equal(10, GameSaveData.instance.m_BaitInven[1].m_BaitHaveCount);
		Tap("BaitInfoButton");
		Tap("BaitTile", 2);
		// Bait row 2 costs more than the 50 left, so the count stays 0 and the shop asks for
		// coins.
		Tap("BaitBuyUse");
		Assert.Equal(PopupManager.POPUPTYPE.NEEDMORECOINS, Open);
		Assert.Equal(0, GameSaveData.instance.m_BaitInven[2].m_BaitHaveCount);
	}

	[Fact]
	public void PauseStopsTimeAndItsOptionsAreSavedAndApplied()
	{
		StartFishing();
		Tap("PauseButton");
		// Pausing sets the time scale to 0, and closing the pause popup sets it back to 1.
		Assert.Equal(0f, Time.timeScale);
		Tap("PauseOptions");
		Tap("GuideTextOff");
		Tap("NatureSoundOff");
		Assert.False(FishingScene.instance.m_GuidText.gameObject.activeInHierarchy);
		Assert.True(SoundManager.instance.m_NatureSoundSourece.mute);
		// Turning the guide text off is saved at once as 0 in the GUIDTEXT pref.
		Assert.Equal(0, PlayerPrefs.GetInt("GUIDTEXT"));
		Tap("OptionClose");
		Tap("PauseClose");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		Tap("PauseButton");
		// The back key closes the pause popup and also restores the time scale.
		Host.Key(KeyCode.Escape);
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void MoreGamesWithoutNetworkSaysSoAndWithItOpensTheStore()
	{
		StartFishing();
		Tap("PauseButton");
		Tap("PauseMoreGames");
		Tap("MoreGame0");
		// With no reachable network the store link is not opened and the not-connected popup shows
		// instead.
		Assert.Equal(PopupManager.POPUPTYPE.NOTCONNECTNETWORK, Open);
		Tap("NotConnectedOK");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		// Once a network is reachable, the book's more-games list opens one store link, recorded
		// in Application.openedURLs.
		Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		int nOpened = Application.openedURLs.Count;
		Tap("FishBookButton");
		Tap("BookMoreGames");
		Tap("BookMoreGame1");
		Assert.Equal(nOpened + 1, Application.openedURLs.Count);
		Assert.StartsWith("https://", Application.openedURLs[nOpened]);
	}

	[Fact]
	public void TheTooltipPagesAndItsCheckKeepsItClosed()
	{
		StartFishing(bKeepTip: true);
		Assert.Equal(PopupManager.POPUPTYPE.TOOLTIP, Open);
		PopupToolTipImage tip = Find("PopupToolTip").GetComponent<PopupToolTipImage>();
		Tap("ToolTipPage");
		Assert.Equal(tip.m_TipImages[1], tip.m_TipImage.sprite);
		// Ticking the check before OK is saved, so the next start shows no tooltip.
		Tap("ToolTipCheck");
		Tap("ToolTipOK");
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		Engine.Reset();
		StartFishing(bKeepTip: true);
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
	}

	[Fact]
	public void TheBackKeyClosesAnOpenPopup()
	{
		StartFishing();
		Tap("FishBookButton");
		Host.Key(KeyCode.Escape);
		Assert.Equal(PopupManager.POPUPTYPE.OFF, Open);
		// With a popup open, the back key closes it and does not ask to quit.
		Assert.False(Engine.quitRequested);
	}

	[Fact]
	public void TheAdsButtonsReachTheAdStandIn()
	{
		StartFishing();
		int nAds = 0;
		// Counts log lines from UnityAdsHelper; the free coin button and the need-coins ad button
		// each give one, and coins stay at 1000 because no reward is given.
		System.Action<string, bool> count = (s, e) => { if (s.StartsWith("UnityAdsHelper")) nAds++; };
		Debug.logged += count;
		Tap("FreeCoinButton");
		Tap("RodInfoButton");
		Tap("RodTile", 4);
		Tap("RodBuyUse");
		Tap("NeedCoinsAds");
		Debug.logged -= count;
		Assert.Equal(2, nAds);
		Assert.Equal(1000u, GameSaveData.instance.m_Coins);
	}

	[Fact]
	public void TheSaveSurvivesARestart()
	{
		StartFishing();
		Tap("BaitInfoButton");
		Tap("BaitTile", 1);
		Tap("BaitBuyUse");
		Tap("BaitClose");
		Tap("PauseButton");
		Tap("PauseOptions");
		Tap("EffectSoundOff");
		// The fish count is written through the save, so after the restart it is read back from
		// the file with the coins, bait, worn bait and sound setting.
		GameSaveData.instance.SetPrefs("FISHCOUNT3", 4);
		Engine.Reset();
		StartFishing();
		Assert.Equal(950u, GameSaveData.instance.m_Coins);
		Assert.Equal(10, GameSaveData.instance.m_BaitInven[1].m_BaitHaveCount);
		Assert.Equal(1, GameSaveData.instance.m_WearBaitIndex);
		Assert.Equal(4, GameSaveData.instance.m_FishInven[3].m_FishHaveCount);
		Assert.True(SoundManager.instance.m_EffectSoundSourece.mute);
	}
}
