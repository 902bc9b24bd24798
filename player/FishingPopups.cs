// The fishing scene's popups: PopupManager and the seven popups under its m_uiBG, in POPUPTYPE order (book,
// rod shop, bait shop, pause with its options and more-games children, need-more-coins, not-connected,
// tooltip). Each list popup holds an inactive template tile under its grid that its script clones.
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// PopupManager is active, and its Fill-made m_uiBG parents all seven popups, each created
	/// inactive. The shop popups use Go plus AddComponent, so Fill does not run until their scroll,
	/// grid and coin fields are set.
	/// </summary>
	static void FishingPopups(Transform canvas)
	{
		PopupManager popups = Add<PopupManager>("PopupManager", canvas);
		popups.m_uiBG.name = "PopupDim";
		// While the dim is shown, Host.Tap refuses any object outside it, reporting for example
		// "PauseButton is covered by PopupDim".
		Host.Cover(popups.m_uiBG.gameObject);
		Transform bg = popups.m_uiBG.transform;

		// This scene is game 0 of the four in both more-games panels.
		Sprite[] games = { Spr("MoreGamesFishing1"), Spr("MoreGamesFishing2"), Spr("MoreGamesFishing3"), Spr("MoreGamesFishing4") };
		string[] urls = { "https://example.com/store/fishing1", "https://example.com/store/fishing2", "https://example.com/store/fishing3", "https://example.com/store/fishing4" };

		// Fill would make ScrollRect and GridLayoutGroup fields as separate children of the popup.
		// Setting them first puts the grid under the scroll, and the later Fill fills only the
		// fields still null.
		PopupBook book = Go("PopupBook", bg, false).AddComponent<PopupBook>();
		book.m_PopupBookScroll = Add<ScrollRect>("BookScroll", book.transform);
		book.m_PopupBookGrid = Add<GridLayoutGroup>("BookGrid", book.m_PopupBookScroll.transform);
		// InitFishList grows the grid by one row every constraintCount fish, so the grid has fixed columns.
		book.m_PopupBookGrid.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
		// With four columns, fish 1 to 4 share the first row and the fifth starts the second.
		book.m_PopupBookGrid.constraintCount = 4;
		book.m_rtPopupBookGrid = (RectTransform)book.m_PopupBookGrid.transform;
		Fill(book);
		book.m_Title.text = "Fish Book";
		Click(book.m_BackButton, "BookBack", book, "ClickBackButton");
		PopupBookItem bookItem = book.m_PopupBookItem = Add<PopupBookItem>("BookItem", book.m_PopupBookGrid.transform, false);
		// Makes one sprite per FISHFEATURE value, in the order Enum.GetValues returns (by value),
		// named "Feature" plus the value's name. A new enum value therefore gets its sprite
		// without changes here.
		bookItem.m_FishFeature = Array.ConvertAll((PopupBookItem.FISHFEATURE[])Enum.GetValues(typeof(PopupBookItem.FISHFEATURE)), e => Spr("Feature" + e));
		// Sends the tile's clicks to the book popup.
		bookItem.m_MessageTarget = book.gameObject;
		Click(bookItem.m_FishButton, "BookTile", bookItem, "ClickItem");
		// Its parent, m_PopupBookItemBG, was created by Fill.
		PopupBookItemInfo bookInfo = book.m_PopupBookItemInfo = Add<PopupBookItemInfo>("BookItemInfo", book.m_PopupBookItemBG.transform);
		// BookInfoDesc0..5 become m_DescText1..6 in order.
		PopupTextBox[] bookDesc = Many<PopupTextBox>("BookInfoDesc", bookInfo.transform, 6);
		bookInfo.m_DescText1 = bookDesc[0];
		bookInfo.m_DescText2 = bookDesc[1];
		bookInfo.m_DescText3 = bookDesc[2];
		bookInfo.m_DescText4 = bookDesc[3];
		bookInfo.m_DescText5 = bookDesc[4];
		bookInfo.m_DescText6 = bookDesc[5];
		bookInfo.m_MessageTarget = book.gameObject;
		Click(bookInfo.m_XButton, "BookInfoClose", bookInfo, "ClickXButton");
		// The opener is a new button on the popup itself, while the game buttons and the close
		// button sit under m_MoreGamesBG.
		Btn("BookMoreGames", book.transform, book, "MoreGames");
		Add<Text>("BookMoreGamesTitle", book.m_MoreGamesBG.transform).text = "More Games";
		// Three buttons; button i calls ClickMoreGamesButton with i (0 to 2).
		book.m_MoreGames = Many<Image>("BookMoreGame", book.m_MoreGamesBG.transform, 3);
		for (int i = 0; i < book.m_MoreGames.Length; i++) Click(book.m_MoreGames[i], "BookMoreGame" + i, book, "ClickMoreGamesButton", i);
		Btn("BookMoreGamesClose", book.m_MoreGamesBG.transform, book, "ClickMoreXButton");
		// Both more-games panels get the same sprite and URL arrays, not copies.
		book.m_MoreGamesList = games;
		book.m_MoreGamesURLAndroid = urls;

		PopupRod rod = Go("PopupRod", bg, false).AddComponent<PopupRod>();
		rod.m_PopupRodScroll = Add<ScrollRect>("RodScroll", rod.transform);
		rod.m_PopupRodGrid = Add<GridLayoutGroup>("RodGrid", rod.m_PopupRodScroll.transform);
		// Add gives a DOTweenAnimation a Text on the same object, which the next line takes as the
		// number display.
		rod.m_CoinValueText = Add<DOTweenAnimation>("RodCoins", rod.transform);
		rod.m_CoinValue = rod.m_CoinValueText.GetComponent<Text>();
		Fill(rod);
		rod.m_Title.text = "Rod Shop";
		rod.m_BuyUseSprite = new Sprite[] { Spr("RodBuy"), Spr("RodUse") };
		PopupTextBox[] rodDesc = Many<PopupTextBox>("RodDesc", rod.transform, 5);
		rod.m_DescText1 = rodDesc[0];
		rod.m_DescText2 = rodDesc[1];
		rod.m_DescText3 = rodDesc[2];
		rod.m_DescText4 = rodDesc[3];
		rod.m_DescText5 = rodDesc[4];
		Click(rod.m_XButton, "RodClose", rod, "ClicXButton");
		Click(rod.m_BuyUseButton, "RodBuyUse", rod, "BuyRod");
		PopupRodItem rodItem = rod.m_PopupRodItem = Add<PopupRodItem>("RodItem", rod.m_PopupRodGrid.transform, false);
		// The price sits on the lock cover: PopupRod equips a tile only when both are hidden, and SetItem hides only the cover.
		rodItem.m_ItemPrice.transform.SetParent(rodItem.m_ItemClose.transform, false);
		rodItem.m_MessageTarget = rod.gameObject;
		Click(rodItem.m_ItemImage, "RodTile", rodItem, "ClickItem");

		PopupBaitInfo bait = Go("PopupBaitInfo", bg, false).AddComponent<PopupBaitInfo>();
		bait.m_PopupBaitScroll = Add<ScrollRect>("BaitScroll", bait.transform);
		bait.m_PopupBaitGrid = Add<GridLayoutGroup>("BaitGrid", bait.m_PopupBaitScroll.transform);
		bait.m_CoinValueText = Add<DOTweenAnimation>("BaitCoins", bait.transform);
		bait.m_CoinValue = bait.m_CoinValueText.GetComponent<Text>();
		Fill(bait);
		bait.m_Title.text = "Bait Shop";
		bait.m_BuyUseSprite = new Sprite[] { Spr("BaitBuy"), Spr("BaitUse") };
		PopupTextBox[] baitDesc = Many<PopupTextBox>("BaitDesc", bait.transform, 5);
		bait.m_DescText1 = baitDesc[0];
		bait.m_DescText2 = baitDesc[1];
		bait.m_DescText3 = baitDesc[2];
		bait.m_DescText4 = baitDesc[3];
		bait.m_DescText5 = baitDesc[4];
		Click(bait.m_XButton, "BaitClose", bait, "ClickXButton");
		Click(bait.m_BuyUseButton, "BaitBuyUse", bait, "BuyBait");
		PopupBaitItem baitItem = bait.m_PopupBaitItem = Add<PopupBaitItem>("BaitItem", bait.m_PopupBaitGrid.transform, false);
		// The same reparenting as the rod tile's price.
		baitItem.m_ItemPrice.transform.SetParent(baitItem.m_ItemClose.transform, false);
		baitItem.m_MessageTarget = bait.gameObject;
		Click(baitItem.m_ItemImage, "BaitTile", baitItem, "ClickItem");

		PopupNeedMoreCoins coins = Add<PopupNeedMoreCoins>("PopupNeedMoreCoins", bg, false);
		// The message and both buttons are new objects, not fields of the popup.
		Add<Text>("NeedCoinsMessage", coins.transform).text = "Not enough coins.";
		Btn("NeedCoinsClose", coins.transform, coins, "ClickX");
		Btn("NeedCoinsAds", coins.transform, coins, "ClickAds");

		PopupNotConnectNetwork offline = Add<PopupNotConnectNetwork>("PopupNotConnectNetwork", bg, false);
		Add<Text>("NotConnectedMessage", offline.transform).text = "No network connection.";
		Btn("NotConnectedOK", offline.transform, offline, "ClickOK");

		PopupPause pause = Add<PopupPause>("PopupPause", bg, false);
		Click(pause.m_XButton, "PauseClose", pause, "ClickXButton");
		// The pause popup's ads button calls ClickAds on the need-more-coins popup, not on the
		// pause popup.
		Click(pause.m_ADSButton, "PauseAds", coins, "ClickAds");
		// Passes OPTION; m_ChildPopup below holds option at 0 and more-games at 1.
		Click(pause.m_OptionButton, "PauseOptions", pause, "ChildPopupOpen", (int)PopupPause.CHILDPOPUPTYPE.OPTION);
		Click(pause.m_MoreGamesButton, "PauseMoreGames", pause, "ChildPopupOpen", (int)PopupPause.CHILDPOPUPTYPE.MOREGAMES);
		// Both child popups start inactive under the pause popup's m_PopupBG.
		PopupOption option = Add<PopupOption>("PopupOption", pause.m_PopupBG.transform, false);
		Add<Text>("OptionTitle", option.transform).text = "Options";
		Click(option.m_XButton, "OptionClose", option, "ClickXButton");
		string[] switches = { "GuideText", "NatureSound", "EffectSound" };
		Sprite[] on = { Spr("SwitchOnDim"), Spr("SwitchOnLit") };
		Sprite[] off = { Spr("SwitchOffDim"), Spr("SwitchOffLit") };
		option.m_OptionFunctionSwitch = new OptionFunctionSwitch[switches.Length];
		for (int i = 0; i < switches.Length; i++)
		{
			OptionFunctionSwitch s = option.m_OptionFunctionSwitch[i] = Add<OptionFunctionSwitch>(switches[i] + "Switch", option.transform);
			// The cast ties position to value: GuideTextSwitch gets OPTIONTYPE 0 and
			// EffectSoundSwitch 2. Reordering the names would relabel the switches without
			// changing their types.
			s.m_OptionType = (GameSaveData.OPTIONTYPE)i;
			// All three switches share the same two sprite arrays.
			s.m_StateOn = on;
			s.m_StateOff = off;
			// Index 0 is the Off button and index 1 the On button; each passes its STATE to
			// ClicStateMessage.
			s.m_Switch = new Image[]
			{
				Btn(switches[i] + "Off", s.transform, s, "ClicStateMessage", (int)OptionFunctionSwitch.STATE.OFF).GetComponent<Image>(),
				Btn(switches[i] + "On", s.transform, s, "ClicStateMessage", (int)OptionFunctionSwitch.STATE.ON).GetComponent<Image>(),
			};
		}
		PopupMoreGamesButton more = Add<PopupMoreGamesButton>("PopupMoreGames", pause.m_PopupBG.transform, false);
		Add<Text>("MoreGamesTitle", more.transform).text = "More Games";
		Click(more.m_XButton, "MoreGamesClose", more, "ClickXButton");
		more.m_MoreButton = Many<Image>("MoreGame", more.transform, 3);
		for (int i = 0; i < more.m_MoreButton.Length; i++) Click(more.m_MoreButton[i], "MoreGame" + i, more, "ClickMoreGamesButton", i);
		more.m_MoreGamesList = games;
		more.m_MoreGamesURLAndroid = urls;
		pause.m_ChildPopup = new GameObject[] { option.gameObject, more.gameObject };

		PopupToolTipImage tip = Add<PopupToolTipImage>("PopupToolTip", bg, false);
		// Three pages: ToolTipPage0..2.
		tip.m_TipImages = Sprs("ToolTipPage", 3);
		Click(tip.m_TipImage, "ToolTipPage", tip, "ClickImage");
		Click(tip.m_OK, "ToolTipOK", tip, "ClickOK");
		// The check mark moves under a new ToolTipCheck button, so a tap on the mark goes to
		// ClickCheck.
		tip.m_Check.transform.SetParent(Btn("ToolTipCheck", tip.transform, tip, "ClickCheck").transform, false);

		// This order differs from the build order: pause was made after coins and offline but sits
		// at index 3, before them.
		popups.m_goPoup = new GameObject[] { book.gameObject, rod.gameObject, bait.gameObject, pause.gameObject, coins.gameObject, offline.gameObject, tip.gameObject };
		// These three popups also get typed references besides their array entries.
		popups.m_PopupBook = book;
		popups.m_PopupRod = rod;
		popups.m_PopupBaitInfo = bait;
	}
}
