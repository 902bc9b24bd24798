// Level 0, "00_Lobby": the kept managers (scene manager, data tables, sound, sprites, save data, ad
// helper) and the lobby's four pages, built as the scene would hold them.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Zone names in display order; SceneManager gets its own copy, and the zone page builds one
	/// button per entry, so button i shows name i.
	/// </summary>
	public static readonly string[] s_ZoneNames = { "Clear Lake", "Green River", "Blue Bay", "Open Sea" };

	/// <summary>
	/// Makes a fresh table asset and fills its fields from the JSON file in the Data folder beside
	/// the executable; File.ReadAllText throws if that file is not there.
	/// </summary>
	static T Table<T>(string sFile) where T : ScriptableObject, new()
	{
		T t = ScriptableObject.CreateInstance<T>();
		JsonUtility.FromJsonOverwrite(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", sFile)), t);
		return t;
	}

	/// <summary>
	/// Keeps the order in which names first appear and skips a name when a sprite already in the
	/// list carries it, so a name shared by several rows yields one sprite.
	/// </summary>
	static Sprite[] NamedSprites(IEnumerable<string> names)
	{
		List<Sprite> list = new List<Sprite>();
		foreach (string s in names)
		{
			if (!list.Exists(x => x.name == s)) list.Add(Spr(s));
		}
		return list.ToArray();
	}

	static void Managers()
	{
		SceneManager sm = Add<SceneManager>("SceneManager");
		sm.m_sZoneName = (string[])s_ZoneNames.Clone();
		// LAST means no start page was asked for; SceneManager then keeps its own page step.
		if (Host.s_eStartPage != SceneManager.PAGESTEP.LAST) sm.m_eNowPageStep = Host.s_eStartPage;
		// Reset after use, so the asked-for page is applied only once.
		Host.s_eStartPage = SceneManager.PAGESTEP.LAST;

		LoadDataTable data = Add<LoadDataTable>("LoadDataTable");
		// The tables are loaded before the sprite lists, since the sprite names are read from
		// their rows.
		data.m_FishData = Table<FishData>("Fish.json");
		data.m_BaitData = Table<BaitData>("Bait.json");
		data.m_RodData = Table<RodData>("Rod.json");

		SoundManager sound = Add<SoundManager>("SoundManager");
		sound.m_NatureSoundSourece = Add<AudioSource>("NatureSound", sound.transform);
		sound.m_EffectSoundSourece = Add<AudioSource>("EffectSound", sound.transform);
		sound.m_NatureSoundClip = new AudioClip[] { AudioClip.Create(SoundManager.NATURESOUND.WATER.ToString(), 10f) };
		sound.m_EffectSoundClip = new AudioClip[(int)SoundManager.EFFECTSOUND.LAST];
		// One clip for each EFFECTSOUND value below LAST, named after it, so index i holds the
		// clip for value i.
		for (int i = 0; i < sound.m_EffectSoundClip.Length; i++) sound.m_EffectSoundClip[i] = AudioClip.Create(((SoundManager.EFFECTSOUND)i).ToString(), 1f);

		ItemSpriteManager sprites = Add<ItemSpriteManager>("ItemSpriteManager");
		sprites.m_Bait = NamedSprites(data.m_BaitData.param.ConvertAll(p => p.ResourcesIcon));
		sprites.m_Rod = NamedSprites(data.m_RodData.param.ConvertAll(p => p.ResourcesFbx));
		List<string> fish = new List<string>();
		// Each fish row gives three names (list image, popup image, tooltip); NamedSprites removes
		// repeats across rows.
		foreach (FishData.Param p in data.m_FishData.param)
		{
			fish.Add(p.ListImage);
			fish.Add(p.PopupImage);
			fish.Add(p.ToolTip);
		}
		sprites.m_Fish = NamedSprites(fish);

		Add<GameSaveData>("GameSaveData");
		Add<UnityAdsHelper>("UnityAdsHelper");
	}

	public static void Lobby()
	{
		Managers();
		Transform canvas = Add<Canvas>("Canvas").transform;
		LobbyScene lobby = Add<LobbyScene>("LobbyScene", canvas);

		// LobbyScene's InitPage later shows only the current page of the four.
		lobby.m_Cover = Add<Cover>("Cover", lobby.transform, false);
		Click(lobby.m_Cover.m_uiCover, "CoverPage", lobby.m_Cover, "ClickCoverPage");

		lobby.m_Login = Add<Login>("Login", lobby.transform, false);
		Click(lobby.m_Login.m_uiLoginBtn, "LoginButton", lobby.m_Login, "ClickLoginButton");

		SelectZone zone = lobby.m_SelectZone = Add<SelectZone>("SelectZone", lobby.transform, false);
		zone.m_pSelectZoneButton = new SelectZoneButton[s_ZoneNames.Length];
		for (int i = 0; i < zone.m_pSelectZoneButton.Length; i++)
		{
			SelectZoneButton b = zone.m_pSelectZoneButton[i] = Add<SelectZoneButton>("SelectZoneButton" + i, zone.transform);
			// The loop index goes to ClickZoneButton, so button i selects zone i.
			Click(b.m_uiImage, "Zone" + i, zone, "ClickZoneButton", i);
		}
		Click(zone.m_ubSelectZoneBack, "ZoneBack", zone, "ClickBackButton");
		zone.m_pZonePopup = Add<ZonePopup>("ZonePopup", zone.transform);
		Host.Cover(zone.m_pZonePopup.gameObject);
		Click(zone.m_pZonePopup.m_uiZonePopupConfirmButton, "ZoneConfirm", zone.m_pZonePopup, "ClickPouupButton");

		SelectTown town = lobby.m_SelectTown = Add<SelectTown>("SelectTown", lobby.transform, false);
		// One town button for each TOWNTYPE value, and each passes its index to ClickTownButton.
		town.m_ubTown = new Button[Enum.GetValues(typeof(SceneManager.TOWNTYPE)).Length];
		for (int i = 0; i < town.m_ubTown.Length; i++) town.m_ubTown[i] = Btn("Town" + i, town.transform, town, "ClickTownButton", i);
		Click(town.m_ubBackButton, "TownBack", town, "ClickBackButton");
	}
}
