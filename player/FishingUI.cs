using UnityEngine;

public static partial class Scenes
{
	static void FishingUI(Transform canvas, FishingWorldRefs world)
	{
	}
}
