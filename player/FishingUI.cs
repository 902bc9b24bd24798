// The fishing scene's UI part: FishingScene, the main screen, the reel controls (reel button, power
// gauge, bobber camera view, HP bar, timing bar), the result panel, the side info and the guide text.
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// FishingWorld must run first, as Fishing does, so world.BobberCamera exists. FishingScene is
	/// a root object; the rest go under the canvas.
	/// </summary>
	static void FishingUI(Transform canvas, FishingWorldRefs world)
	{
		FishingScene scene = Go("FishingScene").AddComponent<FishingScene>();
		scene.m_BobberCamera = world.BobberCamera;
		scene.m_GuidText = Add<Text>("GuidText", canvas);
		// Entries 4 and 5 are empty. Host.Show skips empty Text, so while either is shown, no
		// GuidText line appears.
		scene.m_sGuidText = new string[]
		{
			"Hold the reel button to charge, release to cast.",
			"Waiting for a bite... tap the reel button to give up.",
			"A bite! Get ready to reel.",
			"Tap the reel button while the marker is in the zone!",
			"",
			"",
			"It got away... tap to continue.",
			"Caught it! Tap to continue.",
		};

		// Go plus AddComponent lets the coin texts nest under SuccessCoinInfo before Fill fills
		// the remaining fields.
		FishingMainBG main = scene.m_FishingMainBG = Go("FishingMainBG", canvas).AddComponent<FishingMainBG>();
		main.m_NewFishTextDo = Add<DOTweenAnimation>("NewFishText", main.transform);
		main.m_NewFishText = main.m_NewFishTextDo.GetComponent<Text>();
		main.m_SuccessCoinInfo = Add<CanvasGroup>("SuccessCoinInfo", main.transform);
		main.m_SuccessGetCoin = Add<DOTweenAnimation>("SuccessGetCoin", main.m_SuccessCoinInfo.transform);
		main.m_SuccessGetCoinText = main.m_SuccessGetCoin.GetComponent<Text>();
		main.m_SuccessToTalCoin = Add<DOTweenAnimation>("SuccessTotalCoin", main.m_SuccessCoinInfo.transform);
		main.m_SuccessToTalCoinText = main.m_SuccessToTalCoin.GetComponent<Text>();
		Fill(main);
		// Each popup button passes a PopupManager.POPUPTYPE value to ClickButton.
		Click(main.m_FishBook, "FishBookButton", main, "ClickButton", (int)PopupManager.POPUPTYPE.BOOK);
		Click(main.m_RoidIconBG, "RodInfoButton", main, "ClickButton", (int)PopupManager.POPUPTYPE.ROD);
		Click(main.m_BaitIconBG, "BaitInfoButton", main, "ClickButton", (int)PopupManager.POPUPTYPE.BAITINFO);
		Click(main.m_Pause, "PauseButton", main, "ClickButton", (int)PopupManager.POPUPTYPE.PAUSE);
		// Coin charge and free coin both call ClickAdsButton with no argument.
		Click(main.m_CoinCharge, "CoinChargeButton", main, "ClickAdsButton");
		Click(main.m_FreeCoin, "FreeCoinButton", main, "ClickAdsButton");

		BobberControllerGroup group = scene.m_BobberControllerGroup = Go("BobberControllerGroup", canvas).AddComponent<BobberControllerGroup>();

		RealButton real = group.m_pRealButton = Go("RealButton", group.transform).AddComponent<RealButton>();
		real.m_uiRealButton = real.gameObject.AddComponent<Image>();
		real.m_usRealButton = new Sprite[] { Spr("RealButtonCast"), Spr("RealButtonStandby"), Spr("RealButtonStart"), Spr("RealButtonPull") };
		// Starts on sprite 0, RealButtonCast.
		real.m_uiRealButton.sprite = real.m_usRealButton[0];
		// The reel button has no Button component: press calls ButtonDown and release calls
		// ClickReallButton. Host.Pointer drives it, and Host.Tap reports that it is not an active
		// button.
		Pointer(real, real, "ButtonDown", "ClickReallButton");

		PowerGauge power = group.m_pPowerGauge = Go("PowerGauge", group.transform).AddComponent<PowerGauge>();
		power.m_CanvasGroup = power.gameObject.AddComponent<CanvasGroup>();
		// Ten gauge cells, PowerGauge0..9.
		power.m_uiPowerGauge = Many<Image>("PowerGauge", power.transform, 10);
		power.m_usPowerGauge = new Sprite[] { Spr("PowerGaugeOff"), Spr("PowerGaugeOn") };

		group.m_urBobberCamera = Add<RawImage>("BobberCameraView", group.transform);
		// The world's BobberCamera gets this UI object's CanvasGroup, which is why the world refs
		// are passed in.
		world.BobberCamera.m_ugGorup = group.m_urBobberCamera.gameObject.AddComponent<CanvasGroup>();

		// Shown by RodManager for the fight only; the HP bar and the timing bar go with it.
		group.m_uiChamControllerBG = Add<Image>("ChamControllerBG", group.transform, false);
		// As a child of ChamControllerBG, the HP bar is hidden while that background is.
		group.m_pHpBar = Add<HpBar>("HpBar", group.m_uiChamControllerBG.transform);

		// The marker sweeps from x = 0 to x = -width of the fail background (400 px, placed over that
		// span); the success range is 30% of that width, centred on x = -m_fCenterValue.
		ChamBar cham = group.m_pChamBar = Go("ChamBar", group.m_uiChamControllerBG.transform).AddComponent<ChamBar>();
		cham.m_uiChamBG = Add<Image>("ChamBG", cham.transform);
		cham.m_uiChamFailBG = Add<Image>("ChamFailBG", cham.transform);
		foreach (Image i in new Image[] { cham.m_uiChamBG, cham.m_uiChamFailBG })
		{
			// Both are 400 by 40 at x = -200, so with a centred pivot they span x = -400 to 0.
			i.rectTransform.sizeDelta = new Vector2(400f, 40f);
			i.rectTransform.localPosition = new Vector3(-200f, 0f, 0f);
		}

		ChamSuccessRange range = cham.m_pChamSuccessRange = Go("ChamSuccessRange", cham.transform).AddComponent<ChamSuccessRange>();
		cham.m_uiChamSuccessRange = range.gameObject.AddComponent<Image>();
		range.m_rtSuccesRange = cham.m_uiChamSuccessRange.rectTransform;
		// Reads m_fCenterValue's initial value. At 200, the range sits at x = -200 and spans -260
		// to -140.
		range.m_rtSuccesRange.localPosition = new Vector3(-cham.m_fCenterValue, 0f, 0f);
		// 120 px is 30% of the 400 px width.
		range.m_rtSuccesRange.sizeDelta = new Vector2(120f, 40f);
		range.m_bcSuccesRange = range.gameObject.AddComponent<BoxCollider2D>();
		// Copied after sizeDelta is set, so the collider matches the visible range.
		range.m_bcSuccesRange.size = range.m_rtSuccesRange.sizeDelta;

		// 8 px wide: with the 6 px marker moving about 9 to 11 px a frame, one frame of each sweep lands on it.
		ChamPerfectLine perfect = Go("ChamPerfectLine", range.transform).AddComponent<ChamPerfectLine>();
		perfect.m_uiPerfectRange = perfect.gameObject.AddComponent<Image>();
		perfect.m_uiPerfectRange.rectTransform.sizeDelta = new Vector2(8f, 40f);
		perfect.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(8f, 40f);
		cham.m_pChamPerfectLine = new ChamPerfectLine[] { perfect };

		cham.m_uiChamMoveBar = Add<Image>("ChamMoveBar", cham.transform);
		// The marker gets the MoveBar tag and a 2D collider the same size as its image.
		cham.m_uiChamMoveBar.gameObject.tag = "MoveBar";
		cham.m_uiChamMoveBar.rectTransform.sizeDelta = new Vector2(6f, 40f);
		cham.m_uiChamMoveBar.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(6f, 40f);

		cham.m_ChamTimingTextDo = Add<DOTweenAnimation>("ChamTimingText", cham.transform);
		cham.m_ChamTimingText = cham.m_ChamTimingTextDo.GetComponent<Text>();
		cham.m_usComboImage = new Sprite[4];
		// Casting i to COMBOHITSTATE names the sprites after values 0 to 3.
		for (int i = 0; i < cham.m_usComboImage.Length; i++) cham.m_usComboImage[i] = Spr("Combo" + (ChamBar.COMBOHITSTATE)i);
		Fill(cham);
		// Fill runs after the explicit assignments, so it only adds fields still null.
		Fill(group);

		ResultBG result = scene.m_ResultBG = Add<ResultBG>("ResultBG", canvas, false);
		// While the result panel is shown, Host.Tap refuses objects outside it.
		Host.Cover(result.gameObject);
		result.m_TargetNew = Many<Image>("TargetNew", result.transform, 2);
		// Two target images and four sprites to choose from.
		result.m_TargetNews = new Sprite[] { Spr("TargetNewFish"), Spr("TargetSpecial"), Spr("TargetTarget"), Spr("TargetUnique") };
		result.m_FailToolTipImage = Sprs("FailTip", 3);
		// Continue and retry both call ClickRetry with no argument.
		Click(result.m_SuccessClick, "ResultContinue", result, "ClickRetry");
		Click(result.m_SuccessRetry, "ResultRetry", result, "ClickRetry");
		Click(result.m_FailToolTipButton, "FailTipButton", result, "ClickFailToolTipButton");
		Click(result.m_FailToolTip, "FailTipPage", result, "ClickFialToolTipImage");
		// The capture button is a new object, not a field.
		Btn("CaptureButton", result.transform, result, "ClickCapture");

		// Hidden at x = 242 and y = 234, where the script slides it back to (shown at x = -27).
		SideInfoButton side = Go("SideInfoButton", canvas).AddComponent<SideInfoButton>();
		// The button's image is on the object itself.
		side.m_uiSideInfoButton = side.gameObject.AddComponent<Image>();
		side.m_usSideInfoSprite = new Sprite[] { Spr("SideInfoHide"), Spr("SideInfoView") };
		side.transform.localPosition = new Vector3(242f, 234f, 0f);
		Click(side.m_uiSideInfoButton, "SideInfoButton", side, "ClickInfoButton");
	}
}
