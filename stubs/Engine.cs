// The engine stand-in's core: object registry, message methods, frame loop and level loading that Unity's
// player would run. A plain stand-in that lets the game's scripts run on .NET; it is not Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<Object> s_DestroyLater = new List<Object>();
		static Dictionary<int, KeyValuePair<string, Action>> s_Levels = new Dictionary<int, KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
		static List<GameObject> s_Loading;
		static int s_nOrder;
		internal static int s_nPendingLevel = -1;
		internal static int s_nLoadedLevel = -1;

		// Every GameObject that is alive, in creation order.
		public static List<GameObject> objects { get { return s_Objects.FindAll(go => !go.m_bDestroyed); } }

		public static bool quitRequested;

		// The host registers the builders of its scenes by level index.
		public static void RegisterLevel(int index, string name, Action builder)
		{
			s_Levels[index] = new KeyValuePair<string, Action>(name, builder);
		}

		internal static string LevelName(int index)
		{
			KeyValuePair<string, Action> kv;
			return s_Levels.TryGetValue(index, out kv) ? kv.Key : "";
		}

		internal static bool HasLevel(int index) { return s_Levels.ContainsKey(index); }

		// Loads a level at once (the host's first load); Application.LoadLevel waits for the frame's end.
		public static void LoadLevel(int index)
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				// Roots marked to be kept across loads (m_bKeep) survive with their children;
				// every other root goes, and its whole hierarchy with it.
				if (!go.m_bDestroyed && go.transform.m_Parent == null && !go.m_bKeep) DestroyNow(go);
			}
			s_Objects.RemoveAll(go => go.m_bDestroyed);
			s_nLoadedLevel = index;
			s_Loading = new List<GameObject>();
			try
			{
				s_Levels[index].Value();
			}
			finally
			{
				List<GameObject> loaded = s_Loading;
				s_Loading = null;
				foreach (GameObject go in loaded)
				{
					// Awake and OnEnable wait until the builder has made the whole level, so
					// scripts see every scene object. If the builder throws, what it built is
					// still activated.
					if (go.activeInHierarchy) Activate(go);
				}
			}
		}

		// Destroys every object and forgets the levels' state: a fresh start for tests.
		public static void Reset()
		{
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (!go.m_bDestroyed && go.transform.m_Parent == null) DestroyNow(go);
			}
			s_Objects.Clear();
			s_DestroyLater.Clear();
			s_nPendingLevel = -1;
			s_nLoadedLevel = -1;
			quitRequested = false;
			Time.timeScale = 1f;
			Time.time = 0f;
			Time.deltaTime = 0f;
			Input.Clear();
		}

		internal static void Register(GameObject go)
		{
			go.m_nOrder = s_nOrder++;
			s_Objects.Add(go);
			if (s_Loading != null) s_Loading.Add(go);
		}

		// A whole hierarchy has come into play (scene loaded or instantiated): Awake and OnEnable.
		internal static void Created(GameObject root)
		{
			List<GameObject> all = new List<GameObject>();
			root.transform.Collect(all);
			foreach (GameObject go in all)
			{
				if (!s_Objects.Contains(go)) { go.m_nOrder = s_nOrder++; s_Objects.Add(go); }
			}
			if (s_Loading != null) return;
			foreach (GameObject go in all)
			{
				if (go.activeInHierarchy) Activate(go);
			}
		}

		internal static void ComponentAdded(Component c)
		{
			if (s_Loading != null || c.m_GameObject.m_bDestroyed) return;
			if (!s_Objects.Contains(c.m_GameObject)) return;
			if (c is MonoBehaviour && c.m_GameObject.activeInHierarchy) Awaken((MonoBehaviour)c);
		}

		internal static void ActiveChanged(GameObject go, bool bActive)
		{
			if (s_Loading != null && s_Loading.Contains(go)) return;
			if (bActive)
			{
				Activate(go);
				return;
			}
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_bDestroyed) continue;
				mb.StopAllCoroutines();
				if (mb.m_bAwoken && mb.m_bEnabled) CallMessage(mb, "OnDisable", null);
			}
		}

		static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && !mb.m_bDestroyed && go.activeInHierarchy) Awaken(mb);
			}
		}

		static void Awaken(MonoBehaviour mb)
		{
			if (!mb.m_bAwoken)
			{
				mb.m_bAwoken = true;
				CallMessage(mb, "Awake", null);
			}
			if (!mb.m_bDestroyed && mb.m_bEnabled && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnEnable", null);
		}

		internal static MethodInfo FindMethod(Type t, string sName)
		{
			string key = t.FullName + "." + sName;
			MethodInfo m;
			if (s_Methods.TryGetValue(key, out m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
			{
				foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// The first method of that name with at most one parameter wins, searching
					// from the most derived type up. A miss is cached as null too.
					if (mi.Name == sName && mi.GetParameters().Length <= 1) { m = mi; break; }
				}
			}
			s_Methods[key] = m;
			return m;
		}

		// Calls a message method by name (private ones too); false when the component has none.
		internal static bool CallMessage(Component c, string sName, object value)
		{
			MethodInfo m = FindMethod(c.GetType(), sName);
			if (m == null) return false;
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new object[] { value };
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_Objects.ToArray())
			{
				if (go.m_bDestroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_bDestroyed) list.Add(mb);
				}
			}
			return list;
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.m_bDestroyed && mb.gameObject.activeInHierarchy;
		}

		// One frame of dt seconds: keys, Start, Update, coroutines, LateUpdate, triggers, destroys, level load.
		public static void Step(float dt)
		{
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			List<MonoBehaviour> list = Behaviours();
			foreach (MonoBehaviour mb in list)
			{
				if (Live(mb) && mb.m_bEnabled && !mb.m_bStarted)
				{
					mb.m_bStarted = true;
					CallMessage(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Live(mb) && mb.m_bEnabled && mb.m_bStarted) CallMessage(mb, "Update", null);
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Live(mb)) mb.RunCoroutines(false);
			}
			foreach (MonoBehaviour mb in list)
			{
				if (Live(mb) && mb.m_bEnabled && mb.m_bStarted) CallMessage(mb, "LateUpdate", null);
			}
			if (FrameHooks != null) FrameHooks();
			Application.WriteScreenshots();
			foreach (MonoBehaviour mb in list)
			{
				if (Live(mb)) mb.RunCoroutines(true);
			}
			Input.Clear();
			EndOfFrame();
		}

		// Stand-in systems that run once a frame after LateUpdate (the 2D triggers).
		public static event Action FrameHooks;

		internal static void EndOfFrame()
		{
			Object[] later = s_DestroyLater.ToArray();
			s_DestroyLater.Clear();
			foreach (Object o in later)
			{
				if (o) DestroyNow(o);
			}
			s_Objects.RemoveAll(go => go.m_bDestroyed);
			if (s_nPendingLevel >= 0)
			{
				int n = s_nPendingLevel;
				s_nPendingLevel = -1;
				LoadLevel(n);
			}
		}

		internal static void DestroyLater(Object o)
		{
			if (!s_DestroyLater.Contains(o)) s_DestroyLater.Add(o);
		}

		internal static void DestroyNow(Object o)
		{
			Component c = o as Component;
			if (c != null)
			{
				// Destroying a Transform here destroys its GameObject, unlike Unity, which refuses
				// to destroy a Transform and logs an error.
				if (c is Transform) { DestroyNow(c.m_GameObject); return; }
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null)
				{
					mb.StopAllCoroutines();
					if (mb.m_bAwoken && mb.m_bEnabled && mb.gameObject.activeInHierarchy) CallMessage(mb, "OnDisable", null);
					if (mb.m_bAwoken) CallMessage(mb, "OnDestroy", null);
				}
				c.m_bDestroyed = true;
				return;
			}
			GameObject go = o as GameObject;
			if (go == null) { o.m_bDestroyed = true; return; }
			List<GameObject> all = new List<GameObject>();
			go.transform.Collect(all);
			foreach (GameObject g in all)
			{
				foreach (Component comp in g.m_Components.ToArray())
				{
					if (!comp.m_bDestroyed && !(comp is Transform)) DestroyNow(comp);
				}
			}
			foreach (GameObject g in all)
			{
				g.m_bDestroyed = true;
				g.transform.m_bDestroyed = true;
			}
			if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			go.transform.m_Parent = null;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1f;
		public static float time;
		public static int frameCount;
	}

	public enum KeyCode { None = 0, Escape = 27, Space = 32, Return = 13, Menu = 319 }

	public class Gyroscope
	{
		public bool enabled;
	}

	public static class Input
	{
		static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static Gyroscope s_Gyro = new Gyroscope();

		public static Gyroscope gyro { get { return s_Gyro; } }

		// The host presses a key for the next frame (down, then up on the frame after).
		public static void PressKey(KeyCode key) { s_Down.Add(key); }
		/// <summary>
		/// Up is reported only when the host calls this. Step clears both sets at the end of each
		/// frame, so a press or release is seen for exactly one frame, and there is no query for a
		/// held key.
		/// </summary>
		public static void ReleaseKey(KeyCode key) { s_Up.Add(key); }

		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

		internal static void Clear()
		{
			s_Down.Clear();
			s_Up.Clear();
		}
	}

	public static class Debug
	{
		// Set by a host or test to see what was logged; Log and LogError also go to standard error.
		public static event Action<string, bool> logged;
		public static bool echo = true;

		public static void Log(object message) { Write(message == null ? "Null" : message.ToString(), false); }
		/// <summary>
		/// Warnings go out as plain logs here with no warning flag, so the logged event cannot tell
		/// them from Log.
		/// </summary>
		public static void LogWarning(object message) { Write(message == null ? "Null" : message.ToString(), false); }
		public static void LogError(object message) { Write(message == null ? "Null" : message.ToString(), true); }
		public static void LogException(Exception e) { Write(e.ToString(), true); }

		static void Write(string s, bool bError)
		{
			if (echo) Console.Error.WriteLine(bError ? "ERROR: " + s : s);
			if (logged != null) logged(s, bError);
		}
	}
}
