// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: a plain stand-in, not Unity.
// Nothing is drawn; the state that the scripts set and read is kept.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	// A persistent call as a scene stores it: a target component, a method name and an optional argument.
	public class PersistentCall
	{
		public Object target;
		public string methodName;
		public object argument;
		public bool hasArgument;
	}

	public abstract class UnityEventBase
	{
		internal List<PersistentCall> m_Calls = new List<PersistentCall>();

		// The scene builder's way to wire a call, as the inspector would.
		public void AddPersistentListener(Object target, string methodName)
		{
			m_Calls.Add(new PersistentCall { target = target, methodName = methodName });
		}

		public void AddPersistentListener(Object target, string methodName, object argument)
		{
			m_Calls.Add(new PersistentCall { target = target, methodName = methodName, argument = argument, hasArgument = true });
		}

		public int GetPersistentEventCount() { return m_Calls.Count; }
		public Object GetPersistentTarget(int index) { return m_Calls[index].target; }
		public string GetPersistentMethodName(int index) { return m_Calls[index].methodName; }

		protected void InvokePersistent()
		{
			foreach (PersistentCall c in m_Calls.ToArray())
			{
				if (!c.target) continue;
				MethodInfo m = null;
				foreach (MethodInfo mi in c.target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
				{
					if (mi.Name == c.methodName && mi.GetParameters().Length == (c.hasArgument ? 1 : 0)) { m = mi; break; }
				}
				if (m == null)
				{
					Debug.LogError(string.Format("Missing method {0} on {1}", c.methodName, c.target));
					continue;
				}
				try
				{
					m.Invoke(c.target, c.hasArgument ? new object[] { c.argument } : null);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
			}
		}

		internal UnityEventBase CloneRemapped(Dictionary<Object, Object> map)
		{
			UnityEventBase e = (UnityEventBase)MemberwiseClone();
			e.m_Calls = new List<PersistentCall>();
			foreach (PersistentCall c in m_Calls)
			{
				Object t;
				e.m_Calls.Add(new PersistentCall { target = map.TryGetValue(c.target, out t) ? t : c.target, methodName = c.methodName, argument = c.argument, hasArgument = c.hasArgument });
			}
			return e;
		}
	}

	public class UnityEvent : UnityEventBase
	{
		List<UnityAction> m_Listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { m_Listeners.Add(call); }
		public void RemoveListener(UnityAction call) { m_Listeners.Remove(call); }
		public void RemoveAllListeners() { m_Listeners.Clear(); }

		public void Invoke()
		{
			InvokePersistent();
			foreach (UnityAction a in m_Listeners.ToArray()) a();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return enabled && gameObject.activeInHierarchy; }
	}

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

	// Pointer down and up calls on an object, as the scene wires them.
	public class EventTrigger : MonoBehaviour
	{
		/// <summary>
		/// Callbacks here take no argument, unlike Unity, where a TriggerEvent passes the pointer's
		/// BaseEventData to each listener.
		/// </summary>
		public class TriggerEvent : UnityEvent { }

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers = new List<Entry>();

		public TriggerEvent Add(EventTriggerType type)
		{
			Entry e = new Entry { eventID = type };
			triggers.Add(e);
			return e.callback;
		}

		public void Fire(EventTriggerType type)
		{
			foreach (Entry e in triggers.ToArray())
			{
				if (e.eventID == type) e.callback.Invoke();
			}
		}
	}
}

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Vector2 size = new Vector2(100f, 100f);

		// A blank placeholder sprite with a name (no art here).
		public static Sprite Create(string name)
		{
			Sprite s = new Sprite();
			s.name = name;
			return s;
		}
	}

	public class Texture : Object { }

	public class Canvas : Behaviour { }

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public virtual void SetNativeSize() { }
	}

	public class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		float m_fFillAmount = 1f;

		public float fillAmount
		{
			get { return m_fFillAmount; }
			set { m_fFillAmount = Mathf.Clamp01(value); }
		}

		public float preferredWidth { get { return sprite ? sprite.size.x : 0f; } }

		public override void SetNativeSize()
		{
			if (sprite && rectTransform) rectTransform.sizeDelta = sprite.size;
		}
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture;
	}

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Selectable : UIBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// A tap on the button, as the event system delivers it.
		public void Press()
		{
			// Only the button's own interactable flag is checked here; Unity also blocks the click
			// when an enclosing CanvasGroup has interactable off.
			if (IsActive() && interactable) onClick.Invoke();
		}
	}

	public class ScrollRect : UIBehaviour
	{
		/// <summary>
		/// Setting this only stores the value in this stub; Unity moves the content to match.
		/// </summary>
		public Vector2 normalizedPosition = Vector2.zero;
	}

	/// <summary>
	/// No layout is done in this stub; Unity positions and sizes the children from these settings.
	/// </summary>
	public class GridLayoutGroup : UIBehaviour
	{
		public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
		public Vector2 cellSize = new Vector2(100f, 100f);
		public Vector2 spacing = Vector2.zero;
		public Constraint constraint;
		public int constraintCount = 2;
	}
}
