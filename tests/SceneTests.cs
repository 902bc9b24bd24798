/*
 * Checks the side panel and scene settings: tapping the side button slides it open, and the camera
 * and water buttons change the camera type and the water's refraction colour.
 */
using UnityEngine;
using Xunit;

public class SceneTests : GameTest
{
	[Fact]
	public void SidePanelCameraTypeWaterColourAndSounds()
	{
		StartFishing();
		SideInfoButton side = Find("SideInfoButton").GetComponent<SideInfoButton>();
		float fStart = side.transform.localPosition.x;
		Tap("SideInfoButton");
		Host.Wait(1f);
		Assert.Equal(SideInfoButton.BUTTONSTATE.VIEW, side.m_eButtonStete);
		Assert.NotEqual(fStart, side.transform.localPosition.x);
		Tap("CameraType");
		Assert.Equal(TempCameraMoveType.TYPE.TYPE2, TempCameraMoveType.instance.m_eType);
		Color before = WaterInfo.instance.m_pMeshRenderer.material.GetColor("_RefrColor");
		Tap("WaterColor");
		Assert.NotEqual(before, WaterInfo.instance.m_pMeshRenderer.material.GetColor("_RefrColor"));
		AudioSource water = SoundManager.instance.m_NatureSoundSourece;
		// The looping WATER clip plays once fishing starts.
		Assert.True(water.isPlaying && water.loop);
		Assert.Equal("WATER", water.clip.name);
	}
}
