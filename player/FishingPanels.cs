// The panels no code opens (bag, shop, party, skill, bait, character info and fish skill): they stand
// inactive under the canvas, as the scene keeps them, each button wired to its handler.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Add runs Fill on each panel, so its null engine-typed public fields (m_uiBG, m_uiXButton and
	/// the like) already hold children named after those fields before the lines below use them.
	/// That is why a child popup can be parented to m_uiBG right after its panel is made. Each top
	/// panel starts inactive under the canvas.
	/// </summary>
	static void FishingPanels(Transform canvas)
	{
		PopupBag bag = Add<PopupBag>("PopupBag", canvas, false);
		// Fill names every panel's background m_uiBG; Host finds objects by name and index, so
		// each panel's background gets a distinct name here.
		bag.m_uiBG.name = "BagBG";
		// Many names these BagUseMark0..4 and BagSlot0..4; the wiring loop below renames the slots
		// BagSlot1..5.
		bag.m_uiItemUse = Many<Image>("BagUseMark", bag.transform, 5);
		bag.m_uiItemHave = Many<Image>("BagSlot", bag.transform, 5);
		// Both bag child popups are created active under the bag's background, so they show or
		// hide with the bag unless a script turns them off.
		PopupMyFishSkill fishSkill = Add<PopupMyFishSkill>("PopupMyFishSkill", bag.m_uiBG.transform);
		// This X calls PopupActiveOff with no argument, while the bag's other buttons pass a
		// BUTTONTYPE value to PopupButtonClick.
		Click(fishSkill.m_uiXButton, "FishSkillX", fishSkill, "PopupActiveOff");
		PopupBagItem bagItem = Add<PopupBagItem>("PopupBagItem", bag.m_uiBG.transform);
		string[] bagItemButtons = { "Use", "Sell", "Wear", "Repair", "Dispose" };
		bagItem.m_uiPopupButton = new Image[bagItemButtons.Length];
		// Button i passes i, so this array's order is what the handler receives: BagItemRepair
		// sends 3. Each button's Image lands in m_uiPopupButton at the same index.
		for (int i = 0; i < bagItemButtons.Length; i++) bagItem.m_uiPopupButton[i] = Btn("BagItem" + bagItemButtons[i], bagItem.transform, bagItem, "PopupButtonClick", i).GetComponent<Image>();
		// X passes its own BUTTONTYPE value rather than a loop index.
		Click(bagItem.m_uiXButton, "BagItemX", bagItem, "PopupButtonClick", (int)PopupBagItem.BUTTONTYPE.X);
		// One item popup serves the five bag slots (BAGITEM1..5 index m_goPopup 1..5).
		bag.m_goPopup = new GameObject[] { fishSkill.gameObject, bagItem.gameObject, bagItem.gameObject, bagItem.gameObject, bagItem.gameObject, bagItem.gameObject };
		Click(bag.m_uiMyFishSkillButton, "BagFishSkill", bag, "PopupButtonClick", (int)PopupBag.BUTTONTYPE.MYFISHSKILL);
		// Slot i sends BAGITEM1 + i and is renamed one past its index: i = 2 becomes BagSlot3 and
		// sends BAGITEM1 + 2.
		for (int i = 0; i < bag.m_uiItemHave.Length; i++) Click(bag.m_uiItemHave[i], "BagSlot" + (i + 1), bag, "PopupButtonClick", (int)PopupBag.BUTTONTYPE.BAGITEM1 + i);
		Click(bag.m_uiXButton, "BagX", bag, "PopupButtonClick", (int)PopupBag.BUTTONTYPE.X);

		PopupShop shop = Add<PopupShop>("PopupShop", canvas, false);
		shop.m_uiBG.name = "ShopBG";
		// The buy popup sits under the shop's background, and each of its three buttons passes its
		// own BUTTONTYPE.
		PopupShopItem shopItem = Add<PopupShopItem>("PopupShopItem", shop.m_uiBG.transform);
		Click(shopItem.m_uiXButton, "ShopItemX", shopItem, "PopupButtonClick", (int)PopupShopItem.BUTTONTYPE.X);
		Click(shopItem.m_uiBuyButton, "ShopItemBuy", shopItem, "PopupButtonClick", (int)PopupShopItem.BUTTONTYPE.BUY);
		Click(shopItem.m_uiCancelButton, "ShopItemCancel", shopItem, "PopupButtonClick", (int)PopupShopItem.BUTTONTYPE.CANCEL);
		// One buy popup serves the four shop slots (SHOPITEM1..4 index m_goPopup 0..3).
		shop.m_goPopup = new GameObject[] { shopItem.gameObject, shopItem.gameObject, shopItem.gameObject, shopItem.gameObject };
		// The slots are children of the shop itself, not of its background.
		shop.m_uiShopItem = Many<Image>("ShopSlot", shop.transform, 4);
		// Slot i sends SHOPITEM1 + i: ShopSlot4 (i = 3) sends SHOPITEM1 + 3.
		for (int i = 0; i < shop.m_uiShopItem.Length; i++) Click(shop.m_uiShopItem[i], "ShopSlot" + (i + 1), shop, "PopupButtonClick", (int)PopupShop.BUTTONTYPE.SHOPITEM1 + i);
		Click(shop.m_uiXButton, "ShopX", shop, "PopupButtonClick", (int)PopupShop.BUTTONTYPE.X);

		PopupParty party = Add<PopupParty>("PopupParty", canvas, false);
		party.m_uiBG.name = "PartyBG";
		// Both party child popups are created active under the party background, as in the bag.
		PopupPartyMake make = Add<PopupPartyMake>("PopupPartyMake", party.m_uiBG.transform);
		Click(make.m_uiBackButton, "PartyMakeBack", make, "PopupButtonClick", (int)PopupPartyMake.BUTTONTYPE.BACK);
		Click(make.m_uiConfirmButton, "PartyMakeConfirm", make, "PopupButtonClick", (int)PopupPartyMake.BUTTONTYPE.CONFIRM);
		Click(make.m_uiCancelButton, "PartyMakeCancel", make, "PopupButtonClick", (int)PopupPartyMake.BUTTONTYPE.CANCEL);
		PopupPartyInfo info = Add<PopupPartyInfo>("PopupPartyInfo", party.m_uiBG.transform);
		Click(info.m_uiXButton, "PartyInfoX", info, "PopupButtonClick", (int)PopupPartyInfo.BUTTONTYPE.X);
		Click(info.m_uiPartyRelease, "PartyInfoRelease", info, "PopupButtonClick", (int)PopupPartyInfo.BUTTONTYPE.PARTYRELEASE);
		Click(info.m_uiPartyOption, "PartyInfoOption", info, "PopupButtonClick", (int)PopupPartyInfo.BUTTONTYPE.PARTYOPTION);
		Click(info.m_uiRefresh, "PartyInfoRefresh", info, "PopupButtonClick", (int)PopupPartyInfo.BUTTONTYPE.REFRESH);
		// Entry 0 is the make popup and entry 1 the info popup.
		party.m_goPopup = new GameObject[] { make.gameObject, info.gameObject };
		Click(party.m_uiMakeButton, "PartyMake", party, "PopupButtonClick", (int)PopupParty.BUTTONTYPE.MAKE);
		Click(party.m_uiJoinButton, "PartyJoin", party, "PopupButtonClick", (int)PopupParty.BUTTONTYPE.JOIN);
		Click(party.m_uiRefreshButton, "PartyRefresh", party, "PopupButtonClick", (int)PopupParty.BUTTONTYPE.REFRESH);
		Click(party.m_uiXButton, "PartyX", party, "PopupButtonClick", (int)PopupParty.BUTTONTYPE.X);

		// The skill panel has no child popup; its three buttons are children that Fill created on
		// the panel.
		PopupSkill skill = Add<PopupSkill>("PopupSkill", canvas, false);
		Click(skill.m_uiXButton, "SkillX", skill, "PopupButtonClick", (int)PopupSkill.BUTTONTYPE.X);
		Click(skill.m_uiReleaseButton, "SkillRelease", skill, "PopupButtonClick", (int)PopupSkill.BUTTONTYPE.SELECTRELEASE);
		Click(skill.m_uiSkillUseButton, "SkillUse", skill, "PopupButtonClick", (int)PopupSkill.BUTTONTYPE.SKILLUSE);

		PopupBait bait = Add<PopupBait>("PopupBait", canvas, false);
		Click(bait.m_uiXButton, "BaitPanelX", bait, "PopupButtonClick", (int)PopupBait.BUTTONTYPE.X);
		Click(bait.m_uiConfirmButton, "BaitPanelConfirm", bait, "PopupButtonClick", (int)PopupBait.BUTTONTYPE.CONFIRM);

		// Like the fish-skill popup, its X calls PopupActiveOff with no argument.
		PopupMyCharacterInfo character = Add<PopupMyCharacterInfo>("PopupMyCharacterInfo", canvas, false);
		Click(character.m_uiXButton, "CharacterInfoX", character, "PopupActiveOff");
	}
}
