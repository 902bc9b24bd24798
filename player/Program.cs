// The start: a console player for the game's two scenes. Settings come from arguments or the
// environment: --prefs PATH (FISHING_PREFS), --online (FISHING_ONLINE=1), --page STEP (FISHING_PAGE).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The environment gives the defaults; arguments are read afterwards and override them.
		string sPrefs = Environment.GetEnvironmentVariable("FISHING_PREFS") ?? Path.Combine(AppContext.BaseDirectory, "player.prefs");
		bool bOnline = Environment.GetEnvironmentVariable("FISHING_ONLINE") == "1";
		string sPage = Environment.GetEnvironmentVariable("FISHING_PAGE");
		for (int i = 0; i < args.Length; i++)
		{
			// ++i consumes the value; a trailing --prefs or --page with no value is ignored.
			if (args[i] == "--prefs" && i + 1 < args.Length) sPrefs = args[++i];
			else if (args[i] == "--online") bOnline = true;
			else if (args[i] == "--page" && i + 1 < args.Length) sPage = args[++i];
		}
		// LAST stands for "no page asked for", and Managers then leaves SceneManager's page alone.
		SceneManager.PAGESTEP ePage = SceneManager.PAGESTEP.LAST;
		// Only the lobby's four pages, by name.
		int nPage = sPage == null ? -1 : Array.IndexOf(new string[] { "COVER", "LOGIN", "SELECTZONE", "SELECTTOWN" }, sPage.ToUpperInvariant());
		// Matching ignores case, and the array order must follow PAGESTEP's first four values; for
		// example "login" gives index 1, which casts to PAGESTEP value 1. An unknown name exits
		// with code 2 before anything starts.
		if (sPage != null && nPage < 0)
		{
			Console.WriteLine("unknown page: " + sPage);
			return 2;
		}
		if (nPage >= 0) ePage = (SceneManager.PAGESTEP)nPage;
		Host.Start(sPrefs, bOnline, ePage);
		Console.WriteLine("level {0} ({1}); commands: tap NAME [N], press NAME, release NAME, key escape, wait SECONDS, show, quit", Application.loadedLevel, Application.loadedLevelName);
		string sLine;
		// The loop stops when the game asks to quit or when input ends (ReadLine returns null).
		while (!Engine.quitRequested && (sLine = Console.ReadLine()) != null)
		{
			// Splits on any whitespace and drops empty entries, so repeated spaces do not matter.
			string[] w = sLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			string sError = null;
			int n = 0;
			float f;
			switch (w[0])
			{
			case "quit":
				return 0;
			case "tap":
				// N is optional and stays 0 when omitted; a third word that is not an integer
				// prints the usage instead.
				if (w.Length < 2 || (w.Length > 2 && !int.TryParse(w[2], out n))) sError = "usage: tap NAME [N]";
				else sError = Host.Tap(w[1], n);
				break;
			case "press":
			case "release":
				if (w.Length < 2) sError = "usage: " + w[0] + " NAME";
				else sError = Host.Pointer(w[1], w[0] == "press");
				break;
			case "key":
				if (w.Length == 2 && w[1] == "escape") Host.Key(KeyCode.Escape);
				else sError = "usage: key escape";
				break;
			case "wait":
				// Parsing uses the invariant culture, so "0.5" reads the same under any locale.
				if (w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out f)) Host.Wait(f);
				else sError = "usage: wait SECONDS";
				break;
			case "show":
				foreach (string s in Host.Show()) Console.WriteLine(s);
				break;
			default:
				sError = "unknown command: " + w[0];
				break;
			}
			if (sError != null) Console.WriteLine(sError);
		}
		if (Engine.quitRequested) Console.WriteLine("the game quit");
		return 0;
	}
}
