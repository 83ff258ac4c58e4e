// Stand-in for the Unity engine (UnityEngine): Object, the base of everything in a scene.
// A destroyed object compares equal to null, as in Unity.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objName = "";
		internal bool destroyed;
		public virtual string name { get => objName; set => objName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public override string ToString() => name + " (" + GetType().Name + ")";

		// Destroyed at the end of the frame (or t seconds of game time later).
		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (obj) Engine.MarkDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of any object here, unlike Unity, where DontDestroyOnLoad works only
			// on root objects.
			if (go) go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				// Inactive objects are searched too, unlike Unity's FindObjectOfType, which skips
				// them by default.
				if (go.destroyed) continue;
				if (type.IsInstanceOfType(go)) return go;
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			}
			return null;
		}

		// A registered prefab runs its factory; a scene object (or a blank placeholder) is copied
		// with its children and components (fields copied, references inside the copy remapped).
		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
		public static Object Instantiate(Object original)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component comp)
			{
				GameObject g = (GameObject)Instantiate(comp.gameObject);
				return g.components[comp.gameObject.components.IndexOf(comp)];
			}
			if (!(original is GameObject src)) return (Object)original.MemberwiseClone();
			GameObject made;
			if (src.factory != null) made = src.factory();
			else
			{
				var map = new Dictionary<Object, Object>();
				made = Copy(src, map);
				foreach (Object o in map.Values)
					if (o is Component c && !(c is Transform)) Remap(c, map);
				Engine.ActiveChanged(made, false);
			}
			made.name = src.name + "(Clone)";
			return made;
		}

		static GameObject Copy(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.SetActiveQuiet(src.activeSelf);
			map[src] = go;
			Transform s = src.transform, t = go.transform;
			map[s] = t;
			t.localPosition = s.localPosition; t.localScale = s.localScale; t.localRotation = s.localRotation;
			foreach (Component c in src.components)
			{
				if (c is Transform) continue;
				// Copies every field, non-serialized ones too, unlike Unity, which copies only
				// serialized fields.
				var copy = (Component)c.MemberwiseClone();
				copy.go = go; copy.awoken = copy.started = false; copy.destroyed = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in s.children.ToArray())
				Copy(child.gameObject, map).transform.SetParent(t, false);
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && map.TryGetValue(v, out Object n))
						f.SetValue(c, n);
		}
	}
}
