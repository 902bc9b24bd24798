/*
 * Drives the lobby from different start pages: the cover shown first, the login, zone and town
 * pages with each back button, a town choice that loads the fishing level, and the back key that
 * quits only on a quick second press.
 */
using UnityEngine;
using Xunit;

public class LobbyTests : GameTest
{
	[Fact]
	public void StartsOnTheCover()
	{
		Start();
		Assert.Equal("00_Lobby", Application.loadedLevelName);
		Assert.Equal("open: Cover", Host.Show()[Host.Show().Count - 1]);
	}

	[Fact]
	public void OnlyALobbyPageCanBeTheStart()
	{
		// An exit code of 2 is expected when --page names FISHING, a page the lobby can't start
		// on.
		Assert.Equal(2, Program.Main(new string[] { "--page", "FISHING" }));
	}

	[Fact]
	public void PagesAndTheirBacks()
	{
		Start(SceneManager.PAGESTEP.LOGIN);
		Assert.True(Shown("Login"));
		Tap("LoginButton");
		Assert.True(Shown("SelectZone"));
		Assert.Equal(Scenes.s_ZoneNames[2], Find("SelectZoneButton2").GetComponent<SelectZoneButton>().m_utNameText.text);
		Tap("Zone2");
		Assert.True(Shown("ZonePopup"));
		Tap("ZoneConfirm");
		Assert.True(Shown("SelectTown") && !Shown("SelectZone"));
		Assert.Contains("m_utZoneName: " + Scenes.s_ZoneNames[2], Host.Show());
		Tap("TownBack");
		Assert.True(Shown("SelectZone") && !Shown("ZonePopup"));
		Tap("ZoneBack");
		Assert.True(Shown("Cover"));
		Tap("CoverPage");
		Host.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ATownButtonStoresTheTownAndGoesFishing()
	{
		Start(SceneManager.PAGESTEP.SELECTTOWN);
		// The button named Town4 stores TOWN5, so these button names run one lower than the town
		// enum.
		Tap("Town4");
		Host.Wait(0.1f);
		Assert.Equal(SceneManager.TOWNTYPE.TOWN5, SceneManager.instance.m_eTownType);
		Assert.Equal("01_Fishing1", Application.loadedLevelName);
	}

	[Fact]
	public void TheBackKeyQuitsOnASecondPressWithinTwoSeconds()
	{
		Start();
		Host.Key(KeyCode.Escape);
		// Waiting 2.5 seconds lets the first press lapse, so the next press only arms the quit
		// again and the third, inside the two seconds, quits.
		Host.Wait(2.5f);
		Host.Key(KeyCode.Escape);
		Assert.False(Engine.quitRequested);
		Host.Key(KeyCode.Escape);
		Assert.True(Engine.quitRequested);
	}
}
