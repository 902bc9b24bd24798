// Stand-ins for UnityEngine's Animator, 2D triggers, audio, renderers, camera and legacy types: a plain
// stand-in, not Unity. Nothing is drawn or heard; the state the scripts set and read is kept.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Controller data the scene gives: for an int parameter's value, the transition it starts.
	public class AnimatorTransition
	{
		public string name;
		public float seconds;
		public float stateLength;
	}

	public struct AnimatorTransitionInfo
	{
		internal string m_sName;
		public bool IsName(string name) { return m_sName == name; }
	}

	public struct AnimatorStateInfo
	{
		internal float m_fLength;
		public float length { get { return m_fLength; } }
	}

	// Derives from MonoBehaviour here so that the engine runs its LateUpdate each frame, after the scripts' Update.
	public class Animator : MonoBehaviour
	{
		public Dictionary<int, AnimatorTransition> transitions = new Dictionary<int, AnimatorTransition>();
		Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		AnimatorTransition m_Running;
		AnimatorTransition m_Pending;
		float m_fElapsed;
		float m_fStateLength = 1f;

		public void SetInteger(string name, int value)
		{
			m_Ints[name] = value;
			AnimatorTransition t;
			if (transitions.TryGetValue(value, out t)) m_Pending = t;
		}

		public int GetInteger(string name)
		{
			int n;
			return m_Ints.TryGetValue(name, out n) ? n : 0;
		}

		/// <summary>
		/// layerIndex is ignored here. The info names the one transition started through
		/// SetInteger, and while none runs its name is null, so IsName is false for any non-null
		/// name.
		/// </summary>
		public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex)
		{
			return new AnimatorTransitionInfo { m_sName = m_Running != null ? m_Running.name : null };
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { m_fLength = m_fStateLength };
		}

		// A started transition is seen for at least one frame, then runs its seconds.
		void LateUpdate()
		{
			if (m_Pending != null)
			{
				m_Running = m_Pending;
				m_Pending = null;
				m_fElapsed = 0f;
				return;
			}
			if (m_Running == null) return;
			m_fElapsed += Time.deltaTime;
			if (m_fElapsed >= m_Running.seconds)
			{
				m_fStateLength = m_Running.stateLength;
				m_Running = null;
			}
		}
	}

	public class Rigidbody2D : Component { }

	public class Collider2D : Behaviour
	{
		public Vector2 offset = Vector2.zero;
		/// <summary>
		/// Defaults to true in this stub, unlike Unity, where a new 2D collider is not a trigger;
		/// Triggers below does not read it either way.
		/// </summary>
		public bool isTrigger = true;
	}

	// Each frame, active overlapping BoxCollider2D pairs get OnTriggerEnter2D, Stay2D and Exit2D.
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		static HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> s_Touching = new HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>>();

		static BoxCollider2D()
		{
			Engine.FrameHooks += Triggers;
		}

		bool Live { get { return !m_bDestroyed && m_bEnabled && gameObject.activeInHierarchy; } }

		void Bounds(out float xMin, out float yMin, out float xMax, out float yMax)
		{
			Vector3 a = transform.TransformPoint(new Vector3(offset.x - size.x / 2f, offset.y - size.y / 2f, 0f));
			Vector3 b = transform.TransformPoint(new Vector3(offset.x + size.x / 2f, offset.y + size.y / 2f, 0f));
			xMin = Math.Min(a.x, b.x); xMax = Math.Max(a.x, b.x);
			yMin = Math.Min(a.y, b.y); yMax = Math.Max(a.y, b.y);
		}

		static bool Overlap(BoxCollider2D a, BoxCollider2D b)
		{
			float ax0, ay0, ax1, ay1, bx0, by0, bx1, by1;
			a.Bounds(out ax0, out ay0, out ax1, out ay1);
			b.Bounds(out bx0, out by0, out bx1, out by1);
			return ax0 <= bx1 && bx0 <= ax1 && ay0 <= by1 && by0 <= ay1;
		}

		/// <summary>
		/// Unlike Unity, neither object needs a Rigidbody2D and isTrigger is not checked. Any two
		/// live boxes on different objects that touch, edges included, get the messages.
		/// </summary>
		static void Triggers()
		{
			List<BoxCollider2D> all = new List<BoxCollider2D>();
			foreach (GameObject go in Engine.objects)
			{
				foreach (BoxCollider2D c in go.GetComponents<BoxCollider2D>())
				{
					if (c.Live) all.Add(c);
				}
			}
			HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>> now = new HashSet<KeyValuePair<BoxCollider2D, BoxCollider2D>>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (all[i].gameObject == all[j].gameObject || !Overlap(all[i], all[j])) continue;
					KeyValuePair<BoxCollider2D, BoxCollider2D> p = new KeyValuePair<BoxCollider2D, BoxCollider2D>(all[i], all[j]);
					now.Add(p);
					Send(p, s_Touching.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
				}
			}
			foreach (KeyValuePair<BoxCollider2D, BoxCollider2D> p in s_Touching)
			{
				if (!now.Contains(p) && !now.Contains(new KeyValuePair<BoxCollider2D, BoxCollider2D>(p.Value, p.Key))) Send(p, "OnTriggerExit2D");
			}
			s_Touching = now;
		}

		static void Send(KeyValuePair<BoxCollider2D, BoxCollider2D> p, string sMessage)
		{
			Deliver(p.Key.gameObject, sMessage, p.Value);
			Deliver(p.Value.gameObject, sMessage, p.Key);
		}

		static void Deliver(GameObject go, string sMessage, Collider2D other)
		{
			if (go.m_bDestroyed) return;
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				// Only enabled behaviours get the messages here, whereas Unity also sends trigger
				// messages to disabled MonoBehaviours.
				if (mb.m_bEnabled) Engine.CallMessage(mb, sMessage, other);
			}
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;

		public static AudioClip Create(string name, float length)
		{
			return new AudioClip { name = name, length = length };
		}
	}

	// Records what plays (no sound device here).
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float volume = 1f;
		public readonly List<string> played = new List<string>();
		bool m_bPlaying;
		float m_fStart;

		public bool isPlaying
		{
			get { return m_bPlaying && clip != null && (loop || Time.time < m_fStart + clip.length); }
		}

		public void Play()
		{
			PlayDelayed(0f);
		}

		public void PlayDelayed(float delay)
		{
			if (!isActiveAndEnabled)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return;
			}
			m_bPlaying = clip != null;
			m_fStart = Time.time + delay;
			if (clip != null)
			{
				played.Add(clip.name);
				Console.Error.WriteLine("[sound] " + clip.name + (mute ? " (muted)" : ""));
			}
		}

		public void Stop()
		{
			m_bPlaying = false;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Material(string name) { this.name = name; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

		public Color GetColor(string propertyName)
		{
			Color c;
			return m_Colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		public void SetColor(string propertyName, Color color) { m_Colors[propertyName] = color; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public class Camera : Behaviour
	{
		// A plain projection: the camera looks down its z axis, 100 pixels a unit, centred on the screen.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = transform.InverseTransformPoint(position);
			return new Vector3(Screen.width / 2f + v.x * 100f, Screen.height / 2f + v.y * 100f, v.z);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	// Legacy particle types: present for the scene's references only; nothing is emitted.
	public class EllipsoidParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class ParticleAnimator : Component { }

	public class ParticleRenderer : Renderer { }

	// Device stand-in: no Android here; the calls are recorded and printed.
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> calls = new List<string>();
		protected string m_sClass;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_sClass = className;
			Record("new " + className, args);
		}

		protected static void Record(string sCall, object[] args)
		{
			string s = sCall + "(" + string.Join(", ", Array.ConvertAll(args ?? new object[0], a => a == null ? "null" : a.ToString())) + ")";
			calls.Add(s);
			Console.Error.WriteLine("[device] " + s);
		}

		public void Call(string methodName, params object[] args)
		{
			Record(m_sClass + "." + methodName, args);
		}

		public override string ToString() { return m_sClass; }

		/// <summary>
		/// Empty in this stub; Unity's Dispose releases the Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		/// <summary>
		/// No Java field is read: the result is a new recorded object named after the class and
		/// field, cast to T.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			Record(m_sClass + "." + fieldName, null);
			return (T)(object)new AndroidJavaObject(m_sClass + "." + fieldName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Record(m_sClass + "." + methodName, args);
			return (T)(object)new AndroidJavaObject(m_sClass + "." + methodName);
		}
	}
}

namespace UnityStandardAssets.ImageEffects
{
	// Stand-in for the legacy depth-of-field image effect: a plain Behaviour, nothing is rendered.
	public class DepthOfFieldDeprecated : UnityEngine.Behaviour { }
}
