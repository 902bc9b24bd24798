using UnityEngine;

// The world part's objects that the UI part wires to.
public class FishingWorldRefs
{
}

public static partial class Scenes
{
	static FishingWorldRefs FishingWorld(Transform canvas)
	{
		return new FishingWorldRefs();
	}
}
