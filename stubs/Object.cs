// Stand-in for UnityEngine.Object: a plain stand-in that lets the game's scripts run on .NET (not Unity).
// Fake null: a destroyed object compares equal to null and is false as a bool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_bDestroyed;
		private string m_sName = "";

		public virtual string name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", name, GetType().Name);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_bDestroyed;
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			bool bA = IsNull(a), bB = IsNull(b);
			if (bA || bB) return bA && bB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object o)
		{
			if (o == null) return IsNull(this);
			return ReferenceEquals(this, o) && !m_bDestroyed;
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		internal object ShallowCopy()
		{
			return MemberwiseClone();
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject goSource = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (goSource == null)
			{
				// Objects outside a hierarchy are copied field by field here, so arrays, lists and
				// other references are shared with the original, whereas Unity's clone gets its
				// own copy of the serialized data.
				Object oCopy = (Object)original.ShallowCopy();
				oCopy.name = original.name + "(Clone)";
				return oCopy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Every field, private ones included, is carried over from the memberwise copy,
			// whereas Unity clones only serialized fields and gives the others their initial
			// values.
			GameObject goClone = goSource.CloneHierarchy(null, map);
			foreach (KeyValuePair<Object, Object> kv in map)
			{
				if (kv.Value is Component) Remap(kv.Value, map);
			}
			goClone.name = goSource.name + "(Clone)";
			goClone.transform.SetParent(null, true);
			Engine.Created(goClone);
			return map[original];
		}

		// Points every field of a cloned component that referred inside the original hierarchy at the
		// clone's counterpart; arrays and lists are copied.
		static void Remap(object oTarget, Dictionary<Object, Object> map)
		{
			for (Type t = oTarget.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonClonedAttribute), false)) continue;
					object v = f.GetValue(oTarget);
					object nv = RemapValue(v, map);
					if (!ReferenceEquals(v, nv)) f.SetValue(oTarget, nv);
				}
			}
		}

		static object RemapValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null))
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : v;
			}
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(RemapValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList l = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in (IList)v) l.Add(RemapValue(e, map));
				return l;
			}
			if (v is Events.UnityEventBase)
			{
				return ((Events.UnityEventBase)v).CloneRemapped(map);
			}
			return v;
		}

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) Engine.DestroyLater(obj);
		}

		public static void Destroy(Object obj, float t)
		{
			// The delay t is ignored, so the object is destroyed just as Destroy(obj) would
			// destroy it, not after t seconds as in Unity.
			Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsNull(obj)) Engine.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go) go.transform.root.gameObject.m_bKeep = true;
		}
	}

	// Marks a stand-in field that Instantiate leaves as the clone set it.
	[AttributeUsage(AttributeTargets.Field)]
	internal class NonClonedAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			T t = new T();
			t.name = typeof(T).Name;
			return t;
		}
	}
}
