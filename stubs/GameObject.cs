// Stand-in for UnityEngine.GameObject, Component and Behaviour: a plain stand-in, not Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal bool m_bActiveSelf = true;
		internal bool m_bKeep;
		internal int m_nOrder;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			bool bRect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			Transform t = bRect ? new RectTransform() : new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			Engine.Register(this);
			foreach (Type c in components)
			{
				if (c != typeof(RectTransform) && c != typeof(Transform)) AddComponent(c);
			}
		}

		// A clone made by Instantiate, without registering it yet.
		internal GameObject(bool bClone) { }

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return m_bActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_bDestroyed) return false;
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					if (!t.m_GameObject.m_bActiveSelf) return false;
				}
				return true;
			}
		}

		[Obsolete("use activeSelf")]
		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_bActiveSelf == value) return;
			List<GameObject> all = new List<GameObject>();
			transform.Collect(all);
			bool[] before = new bool[all.Count];
			for (int i = 0; i < all.Count; i++) before[i] = all[i].activeInHierarchy;
			m_bActiveSelf = value;
			for (int i = 0; i < all.Count; i++)
			{
				if (all[i].m_bDestroyed) continue;
				bool now = all[i].activeInHierarchy;
				if (now != before[i]) Engine.ActiveChanged(all[i], now);
			}
		}

		public bool CompareTag(string tag)
		{
			// An undefined tag just gives false here, whereas Unity reports an error when asked to
			// compare against a tag that is not defined.
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			if (type == typeof(RectTransform) || type == typeof(Transform))
			{
				if (type == typeof(RectTransform) && !(transform is RectTransform)) transform.BecomeRect();
				return transform;
			}
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			Engine.ComponentAdded(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
			{
				if (c is T && !c.m_bDestroyed) return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_bDestroyed) return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			List<GameObject> all = new List<GameObject>();
			transform.Collect(all);
			// Whether an object is active is never checked in this loop, so components on inactive
			// objects can be returned; Unity's GetComponentInChildren<T>() skips inactive objects
			// by default.
			foreach (GameObject go in all)
			{
				T t = go.GetComponent<T>();
				if (t != null) return t;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c is T && !c.m_bDestroyed) list.Add((T)(object)c);
			}
			return list.ToArray();
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool bFound = false;
			foreach (Component c in m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_bDestroyed) continue;
				bFound |= Engine.CallMessage(c, methodName, value);
			}
			if (!bFound) Debug.LogError(string.Format("SendMessage {0} has no receiver! ({1})", methodName, name));
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored, so DontRequireReceiver still logs the error when no
			// component answers, whereas in Unity that option suppresses the error.
			SendMessage(methodName, value);
		}

		internal GameObject CloneHierarchy(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(true);
			go.name = name;
			go.tag = tag;
			go.layer = layer;
			go.m_bActiveSelf = m_bActiveSelf;
			map[this] = go;
			foreach (Component c in m_Components)
			{
				if (c.m_bDestroyed) continue;
				Component cc = (Component)c.ShallowCopy();
				cc.ResetForClone(go);
				go.m_Components.Add(cc);
				map[c] = cc;
			}
			go.transform.m_Parent = parent;
			if (parent != null) parent.m_Children.Add(go.transform);
			foreach (Transform child in transform.m_Children.ToArray())
			{
				child.m_GameObject.CloneHierarchy(go.transform, map);
			}
			return go;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		[NonCloned] internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; }
		}

		internal virtual void ResetForClone(GameObject go)
		{
			m_GameObject = go;
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		[NonCloned] internal bool m_bEnabled = true;

		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled == value) return;
				m_bEnabled = value;
				if (m_GameObject != null && m_GameObject.activeInHierarchy && this is MonoBehaviour)
				{
					Engine.CallMessage(this, value ? "OnEnable" : "OnDisable", null);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_bEnabled && m_GameObject.activeInHierarchy; }
		}

		internal override void ResetForClone(GameObject go)
		{
			bool bEnabled = m_bEnabled;
			base.ResetForClone(go);
			m_bEnabled = bEnabled;
		}
	}
}
