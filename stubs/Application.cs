// Stand-in for UnityEngine.Application, PlayerPrefs and JsonUtility: a plain stand-in, not Unity.
// OpenURL, internetReachability and CaptureScreenshot are device stand-ins: they record and print,
// answer from a setting, and write a blank placeholder file (at the end of the frame, as Unity does).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		// Device settings the host gives.
		public static NetworkReachability reachability = NetworkReachability.NotReachable;
		public static string screenshotFolder = Path.GetTempPath();
		public static readonly List<string> openedURLs = new List<string>();

		public static NetworkReachability internetReachability { get { return reachability; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int loadedLevel { get { return Engine.s_nLoadedLevel; } }
		public static string loadedLevelName { get { return Engine.LevelName(Engine.s_nLoadedLevel); } }

		public static void LoadLevel(int index)
		{
			if (!Engine.HasLevel(index))
			{
				Debug.LogError(string.Format("Level {0} couldn't be loaded because it has not been added to the build settings.", index));
				return;
			}
			Engine.s_nPendingLevel = index;
		}

		public static void Quit()
		{
			Engine.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.Error.WriteLine("[device] OpenURL " + url);
		}

		static readonly List<string> s_Screenshots = new List<string>();

		public static void CaptureScreenshot(string filename)
		{
			s_Screenshots.Add(Path.Combine(screenshotFolder, Path.GetFileName(filename)));
		}

		// The frame has been drawn: the screenshots asked for during it are written.
		internal static void WriteScreenshots()
		{
			foreach (string sPath in s_Screenshots)
			{
				File.WriteAllBytes(sPath, new byte[0]);
				Console.Error.WriteLine("[device] CaptureScreenshot " + sPath);
			}
			s_Screenshots.Clear();
		}
	}

	// Kept in a plain text file, one "key<TAB>value" a line, at the path the host gives.
	public static class PlayerPrefs
	{
		static string s_sPath;
		static Dictionary<string, string> s_Values;

		public static string path
		{
			get { return s_sPath; }
			set { s_sPath = value; s_Values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (s_Values != null) return s_Values;
				s_Values = new Dictionary<string, string>();
				if (s_sPath != null && File.Exists(s_sPath))
				{
					foreach (string line in File.ReadAllLines(s_sPath))
					{
						int n = line.IndexOf('\t');
						if (n > 0) s_Values[line.Substring(0, n)] = line.Substring(n + 1);
					}
				}
				return s_Values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			string s;
			int n;
			return Values.TryGetValue(key, out s) && int.TryParse(s, out n) ? n : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			if (s_sPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(s_sPath, lines);
		}
	}

	public static class JsonUtility
	{
		// Sets the public fields that the JSON names, as Unity's serializer does.
		public static void FromJsonOverwrite(string json, object objectToOverwrite)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
			{
				Fill(objectToOverwrite, doc.RootElement);
			}
		}

		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

		static void Fill(object target, JsonElement e)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				FieldInfo f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public);
				if (f != null) f.SetValue(target, p.Value.Deserialize(f.FieldType, s_Options));
			}
		}
	}
}
