// The scene builders' tools: they make the objects a Unity scene would hold and wire their fields and
// buttons' persistent calls, as the editor would (engine scenes are not written; art is blank placeholders).
using System;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes
{
	public static GameObject Go(string sName, Transform parent = null, bool bActive = true)
	{
		GameObject go = new GameObject(sName, typeof(RectTransform));
		if (parent != null) go.transform.SetParent(parent, false);
		if (!bActive) go.SetActive(false);
		return go;
	}

	// A new object holding one component of T, its engine-typed fields filled.
	public static T Add<T>(string sName, Transform parent = null, bool bActive = true) where T : Component
	{
		T c = Go(sName, parent, bActive).AddComponent<T>();
		if (c is Button) c.gameObject.AddComponent<Image>();
		if (c is DOTweenAnimation) c.gameObject.AddComponent<Text>();
		Fill(c);
		return c;
	}

	public static T[] Many<T>(string sPrefix, Transform parent, int nCount) where T : Component
	{
		T[] a = new T[nCount];
		for (int i = 0; i < nCount; i++) a[i] = Add<T>(sPrefix + i, parent);
		return a;
	}

	// A blank placeholder sprite with a name.
	public static Sprite Spr(string sName)
	{
		return Sprite.Create(sName);
	}

	public static Sprite[] Sprs(string sPrefix, int nCount)
	{
		Sprite[] a = new Sprite[nCount];
		for (int i = 0; i < nCount; i++) a[i] = Spr(sPrefix + i);
		return a;
	}

	// A button (with its image) whose click calls target.sMethod, with an int or string argument if given.
	public static Button Btn(string sName, Transform parent, UnityEngine.Object target, string sMethod, object arg = null)
	{
		return Click(Go(sName, parent), target, sMethod, arg);
	}

	// Puts a button on an object that the scripts already reference (an image, say) and names it for taps.
	public static Button Click(Component c, string sName, UnityEngine.Object target, string sMethod, object arg = null)
	{
		c.gameObject.name = sName;
		return Click(c.gameObject, target, sMethod, arg);
	}

	static Button Click(GameObject go, UnityEngine.Object target, string sMethod, object arg)
	{
		if (!go.GetComponent<Image>()) go.AddComponent<Image>();
		Button b = go.GetComponent<Button>() ?? go.AddComponent<Button>();
		if (arg == null) b.onClick.AddPersistentListener(target, sMethod);
		else b.onClick.AddPersistentListener(target, sMethod, arg);
		return b;
	}

	// Pointer down and up calls on an object (an EventTrigger).
	public static void Pointer(Component c, UnityEngine.Object target, string sDown, string sUp)
	{
		EventTrigger t = c.GetComponent<EventTrigger>() ?? c.gameObject.AddComponent<EventTrigger>();
		t.Add(EventTriggerType.PointerDown).AddPersistentListener(target, sDown);
		t.Add(EventTriggerType.PointerUp).AddPersistentListener(target, sUp);
	}

	static readonly Type[] s_LeafTypes =
	{
		typeof(Image), typeof(Text), typeof(RawImage), typeof(CanvasGroup), typeof(Button), typeof(ScrollRect),
		typeof(GridLayoutGroup), typeof(Canvas), typeof(Camera), typeof(MeshRenderer), typeof(BoxCollider),
		typeof(BoxCollider2D), typeof(AudioSource), typeof(GUIText), typeof(DepthOfFieldDeprecated),
		typeof(EllipsoidParticleEmitter), typeof(ParticleAnimator), typeof(ParticleRenderer), typeof(DOTweenAnimation),
	};

	// Fills each null engine-typed public field (not arrays, not the game's own types) with a child object
	// named after the field, as a scene would have it wired; [HideInInspector] fields stay as they are.
	public static T Fill<T>(T c) where T : Component
	{
		for (Type t = c.GetType(); t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
		{
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.IsDefined(typeof(HideInInspector), false)) continue;
				UnityEngine.Object v = f.GetValue(c) as UnityEngine.Object;
				if (v) continue;
				object o = Make(f.FieldType, f.Name, c.transform);
				if (o != null) f.SetValue(c, o);
			}
		}
		return c;
	}

	static object Make(Type type, string sName, Transform parent)
	{
		if (type == typeof(GameObject)) return Go(sName, parent);
		if (type == typeof(Transform) || type == typeof(RectTransform)) return Go(sName, parent).transform;
		if (type == typeof(Sprite)) return Spr(sName);
		if (type == typeof(AudioClip)) return AudioClip.Create(sName, 1f);
		if (type == typeof(Material)) return new Material(sName);
		if (Array.IndexOf(s_LeafTypes, type) < 0) return null;
		GameObject go = Go(sName, parent);
		if (type == typeof(Button)) go.AddComponent<Image>();
		if (type == typeof(DOTweenAnimation)) go.AddComponent<Text>();
		Component c = go.AddComponent(type);
		if (c is Renderer) ((Renderer)c).material = new Material(sName);
		return c;
	}
}
