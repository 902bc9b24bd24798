using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the player does, on a fresh save file, with a fixed seed.
[Collection("game")]
public abstract class GameTest : IDisposable
{
	protected readonly string m_sPrefs = Path.Combine(Path.GetTempPath(), "fishing-test-" + Guid.NewGuid().ToString("N") + ".prefs");

	protected GameTest()
	{
		Debug.echo = false;
	}

	protected void Start(SceneManager.PAGESTEP ePage = SceneManager.PAGESTEP.LAST, bool bOnline = false, int nSeed = 1)
	{
		UnityEngine.Random.InitState(nSeed);
		Host.Start(m_sPrefs, bOnline, ePage);
	}

	// From a fresh start to the fishing scene, past the reel button's first two seconds, with the
	// tooltip popup that covers the screen closed unless bKeepTip.
	protected void StartFishing(int nSeed = 1, bool bKeepTip = false)
	{
		Start(SceneManager.PAGESTEP.LAST, false, nSeed);
		Tap("CoverPage");
		Host.Wait(2.5f);
		if (!bKeepTip) Tap("ToolTipOK");
	}

	protected static void Tap(string sName, int nIndex = 0)
	{
		Assert.Null(Host.Tap(sName, nIndex));
	}

	protected static GameObject Find(string sName)
	{
		GameObject go = Engine.objects.Find(o => o.name == sName);
		Assert.NotNull(go);
		return go;
	}

	protected static bool Shown(string sName)
	{
		return Engine.objects.Exists(o => o.name == sName && o.activeInHierarchy);
	}

	protected static string TextOf(string sName)
	{
		return Find(sName).GetComponent<Text>().text;
	}

	public void Dispose()
	{
		Engine.Reset();
		File.Delete(m_sPrefs);
	}
}
