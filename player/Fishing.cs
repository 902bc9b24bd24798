// Level 1, "01_Fishing1": the fishing scene, built in four parts as the scene would hold them.
using UnityEngine;

public static partial class Scenes
{
	public static void Fishing()
	{
		Transform canvas = Add<Canvas>("Canvas").transform;
		FishingWorldRefs world = FishingWorld(canvas);
		FishingUI(canvas, world);
		FishingPopups(canvas);
		FishingPanels(canvas);
	}
}
