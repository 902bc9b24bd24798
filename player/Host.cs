// The host's part that Unity's player would do: it registers the two scenes, loads the lobby, runs
// frames and turns commands into taps, pointer presses and keys.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	public const float FRAME = 1f / 30f;

	// The lobby page to start on (LAST: the cover, as a first start has it).
	public static SceneManager.PAGESTEP s_eStartPage = SceneManager.PAGESTEP.LAST;

	public static void Start(string sPrefsPath, bool bOnline, SceneManager.PAGESTEP eStartPage)
	{
		Engine.Reset();
		PlayerPrefs.path = sPrefsPath;
		Application.reachability = bOnline ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		s_eStartPage = eStartPage;
		s_Covers.Clear();
		Engine.RegisterLevel(0, "00_Lobby", Scenes.Lobby);
		Engine.RegisterLevel(1, "01_Fishing1", Scenes.Fishing);
		Engine.LoadLevel(0);
		Engine.Step(FRAME);
	}

	// Runs frames of 1/30 s for that much game time.
	public static void Wait(float fSeconds)
	{
		for (float t = 0f; t < fSeconds - 1e-4f && !Engine.quitRequested; t += FRAME) Engine.Step(FRAME);
	}

	static List<GameObject> Named(string sName)
	{
		return Engine.objects.FindAll(go => go.name == sName && go.activeInHierarchy);
	}

	// The panels that cover the whole screen while shown, in drawing order, as the scene builders name them.
	static readonly List<GameObject> s_Covers = new List<GameObject>();

	public static void Cover(GameObject go)
	{
		s_Covers.Add(go);
	}

	// The topmost shown covering panel, unless it holds go: the event system gives it the tap.
	static GameObject CoveredBy(GameObject go)
	{
		GameObject top = s_Covers.FindLast(c => c != null && c.activeInHierarchy);
		for (Transform t = go.transform; t != null && top != null; t = t.parent) if (t.gameObject == top) return null;
		return top;
	}

	static GameObject Find(string sName, int nIndex, out string sError)
	{
		List<GameObject> list = Named(sName);
		GameObject top = nIndex < list.Count ? CoveredBy(list[nIndex]) : null;
		sError = null;
		if (nIndex < list.Count && top == null) return list[nIndex];
		if (top != null) sError = string.Format("{0} is covered by {1}", sName, top.name);
		else sError = list.Count == 0 ? string.Format("no active object named {0}", sName) : string.Format("only {0} active objects named {1}", list.Count, sName);
		return null;
	}

	// The click of the active button named sName (the nIndex-th of that name); null if done, else why not.
	public static string Tap(string sName, int nIndex = 0)
	{
		string sError;
		GameObject go = Find(sName, nIndex, out sError);
		if (go == null) return sError;
		Button b = go.GetComponent<Button>();
		if (b == null || !b.IsActive()) return string.Format("{0} is not an active button", sName);
		b.Press();
		Engine.Step(FRAME);
		return null;
	}

	// Pointer down (bDown) or up on the object named sName.
	public static string Pointer(string sName, bool bDown, int nIndex = 0)
	{
		string sError;
		GameObject go = Find(sName, nIndex, out sError);
		if (go == null) return sError;
		EventTrigger t = go.GetComponent<EventTrigger>();
		if (t == null || !t.isActiveAndEnabled) return string.Format("{0} takes no press", sName);
		t.Fire(bDown ? EventTriggerType.PointerDown : EventTriggerType.PointerUp);
		Engine.Step(FRAME);
		return null;
	}

	public static void Key(KeyCode eKey)
	{
		Input.PressKey(eKey);
		Engine.Step(FRAME);
	}

	static readonly string[] s_Panels = { "Cover", "Login", "SelectZone", "ZonePopup", "SelectTown", "ResultBG" };
	static readonly string[] s_Tiles = { "PopupBookItem", "PopupRodItem", "PopupBaitItem", "PopupManager", "PopupTextBox" };

	// What the screen shows: each active Text, then the open panels and popups.
	public static List<string> Show()
	{
		List<string> lines = new List<string>();
		List<string> open = new List<string>();
		foreach (GameObject go in Engine.objects)
		{
			if (!go.activeInHierarchy) continue;
			Text t = go.GetComponent<Text>();
			if (t != null && t.enabled && t.text.Length > 0) lines.Add(string.Format("{0}: {1}", go.name, t.text.Replace("\n", " / ")));
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				string s = mb.GetType().Name;
				if (Array.IndexOf(s_Panels, s) >= 0 || (s.StartsWith("Popup") && Array.IndexOf(s_Tiles, s) < 0)) { open.Add(go.name); break; }
			}
		}
		lines.Add("open: " + string.Join(", ", open));
		return lines;
	}
}
