// The fishing scene's world part: main camera, rod (state machine, animator, fish, bobber, hook), splash,
// wave, water, bobber camera, and the world effects shown on the canvas (zone name, point text, fade).
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

// The world part's objects that the UI part wires to: FishingScene.m_BobberCamera = BobberCamera, and
// BobberCamera.m_ugGorup = the CanvasGroup of the controller group's bobber-camera RawImage.
public class FishingWorldRefs
{
	public BobberCamera BobberCamera;
}

public static partial class Scenes
{
	static FishingWorldRefs FishingWorld(Transform canvas)
	{
		FishingWorldRefs w = new FishingWorldRefs();

		// Above and behind the rod, tilted down: the cast's steps are offsets from this pose.
		GameObject goCamera = Go("MainCamera");
		goCamera.transform.position = new Vector3(0f, 5f, -10f);
		goCamera.transform.eulerAngles = new Vector3(15f, 0f, 0f);
		Camera mainCamera = goCamera.AddComponent<Camera>();
		FishMainCamera cam = goCamera.AddComponent<FishMainCamera>();
		cam.m_pCameraBlur = goCamera.AddComponent<DepthOfFieldDeprecated>();
		cam.m_Canvas = canvas.GetComponent<Canvas>();
		cam.m_uiSuccessFadeImage = Add<Image>("SuccessFade", canvas);
		// One offset a cast step (step 0 tilts up 8/5 degrees, step 1 back 2), then back to the start pose.
		cam.m_vTest = new Vector3[] { new Vector3(0f, 1f, -1f), new Vector3(0f, 0.5f, 2f), new Vector3(0f, 0f, 3f) };
		cam.m_vTest2 = new Vector3[] { new Vector3(0f, 1.5f, -2f), new Vector3(0f, 1f, 3f), new Vector3(0f, 0.5f, 5f) };
		goCamera.AddComponent<GyroTest>();

		TempCameraMoveType camType = Go("TempCameraMoveType", canvas).AddComponent<TempCameraMoveType>();
		camType.m_ubButton = Btn("CameraType", camType.transform, camType, "SetButtonState");
		camType.m_uiButton = camType.m_ubButton.GetComponent<Image>();
		camType.m_usButton = new Sprite[] { Spr("CameraType1"), Spr("CameraType2") };
		camType.m_uiButton.sprite = camType.m_usButton[0];

		RodManager rod = Go("RodManager").AddComponent<RodManager>();
		RodAnimator anim = rod.m_pRodAnimator = Go("Rod", rod.transform).AddComponent<RodAnimator>();
		anim.m_aoRod = anim.gameObject.AddComponent<Animator>();
		for (RodAnimator.RODANIMATIONTYPE e = 0; e < RodAnimator.RODANIMATIONTYPE.LAST; e++)
		{
			// A short blend into each rod clip of about a second; RodAnimator waits both out before RodManager moves on.
			anim.m_aoRod.transitions[(int)e] = new AnimatorTransition { name = e.ToString().Replace("NEXT", " -> "), seconds = 0.2f, stateLength = 1f };
		}

		RodFish fish = rod.m_pRodFish = Add<RodFish>("Fish", rod.transform);
		fish.m_aoFish = fish.gameObject.AddComponent<Animator>();
		fish.m_pBoneConnect = Add<BoneCheckPos>("FishBone", fish.transform);

		// Shown by RodManager from the landing to the round's end.
		RodBobber bobber = rod.m_pRodBobber = Go("Bobber", rod.transform, false).AddComponent<RodBobber>();
		bobber.m_pBoneConnect = Add<BoneCheckPos>("BobberBone", bobber.transform);
		BobberBiteing bite = rod.m_pBobberBiteing = Go("BobberFloat", bobber.transform).AddComponent<BobberBiteing>();
		// Min..max of each half-swing (0 would loop every frame): a slow shallow bob while waiting, a quick deep dip on a bite.
		bite.m_vStep1PlayTime = new Vector2(0.8f, 1.2f);
		bite.m_vStep1DelayTime = new Vector2(0f, 0.3f);
		bite.m_vStep1DepthLength = new Vector2(-0.15f, -0.05f);
		bite.m_vStep2PlayTime = new Vector2(0.15f, 0.3f);
		bite.m_vStep2DelayTime = new Vector2(0f, 0.1f);
		bite.m_vStep2DepthLength = new Vector2(-0.6f, -0.3f);

		RodHook hook = Add<RodHook>("Hook", rod.transform);
		hook.m_pBoneConnectFish = fish.m_pBoneConnect;
		hook.m_pBoneConnectBobber = bobber.m_pBoneConnect;

		rod.m_pWaterPong = Add<WaterPong>("WaterPong", rod.transform);

		BobberWave wave = Add<BobberWave>("BobberWave", rod.transform);
		wave.m_mSmallWave = new Material[] { new Material("SmallWave0"), new Material("SmallWave1"), new Material("SmallWave2"), new Material("SmallWave3") };
		wave.m_mBigWave = new Material[] { new Material("BigWave0"), new Material("BigWave1"), new Material("BigWave2"), new Material("BigWave3") };
		// Seconds a wave frame (0 would step every frame).
		wave.m_fAnimationStepTime = 0.1f;

		// One object: StartFadeMove resets its height, shows it and fades it; the fade's end hides it.
		ZoneTextEffect zone = rod.m_pZoneTextEffect = Go("ZoneText", canvas, false).AddComponent<ZoneTextEffect>();
		zone.m_CanvasGroup = zone.gameObject.AddComponent<CanvasGroup>();
		zone.m_Text = zone.gameObject.AddComponent<Text>();

		WaterInfo water = Add<WaterInfo>("Water");
		water.m_vColorType = new Vector4[]
		{
			new Vector4(40f, 110f, 140f, 255f), new Vector4(30f, 80f, 160f, 255f), new Vector4(60f, 130f, 90f, 255f),
			new Vector4(20f, 50f, 90f, 255f), new Vector4(90f, 150f, 170f, 255f),
		};
		water.m_pMeshRenderer.material.SetColor("_RefrColor", water.m_vColorType[0] / 255f);
		Btn("WaterColor", canvas, water, "TestWaterColor");

		FishPointEffect point = Add<FishPointEffect>("FishPointEffect", rod.transform);
		Btn("FishPoint", canvas, point, "SetPointEffectOn");

		PointTextEffect text = Go("PointTextEffect", canvas).AddComponent<PointTextEffect>();
		text.m_pMainCamera = mainCamera;
		Fill(text);

		// Renders the bobber close up for the fight view; a wanted distance of 0 would sit on the bobber.
		GameObject goBobberCamera = Go("BobberCamera");
		goBobberCamera.AddComponent<Camera>();
		SmoothFollow follow = goBobberCamera.AddComponent<SmoothFollow>();
		follow.target = bobber.transform;
		follow.wantedDistance = 4f;
		w.BobberCamera = goBobberCamera.AddComponent<BobberCamera>();
		w.BobberCamera.m_pSmoothFollow = follow;

		return w;
	}
}
