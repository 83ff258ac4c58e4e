// Stand-in for the Unity engine (UnityEngine): GameObject and Component.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, isPrefab;          // DontDestroyOnLoad; a Resources prefab (not in the scene)
		internal Func<GameObject> factory;     // a registered prefab's builder
		bool active = true;

		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			transform = new Transform { go = this };
			components.Add(transform);
			if (!prefab) Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !isPrefab && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value)
		{
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			Engine.ActiveChanged(this, before);
		}
		internal void SetActiveQuiet(bool value) { active = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
		public T GetComponent<T>() => GetComponent(typeof(T)) is T t ? t : default;
		public T[] GetComponents<T>() => components.FindAll(c => c is T && !c.destroyed).ConvertAll(c => (T)(object)c).ToArray();
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T[] all = GetComponentsInChildren<T>(includeInactive);
			return all.Length > 0 ? all[0] : default;
		}
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var list = new List<T>();
			Collect(this, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, includeInactive, list);
		}

		// "/A/B" or "A/B": a path from a root object; a plain name: any object. Active or not.
		public static GameObject Find(string name)
		{
			if (name.Contains('/'))
			{
				string path = name.TrimStart('/');
				int i = path.IndexOf('/');
				string first = i < 0 ? path : path.Substring(0, i);
				foreach (GameObject root in Engine.RootObjects())
				{
					if (root.name != first) continue;
					if (i < 0) return root;
					Transform t = root.transform.Find(path.Substring(i + 1));
					if (t) return t.gameObject;
				}
				return null;
			}
			// A plain name also matches inactive objects, unlike Unity's GameObject.Find, which
			// returns only active ones.
			return Engine.objects.Find(g => g.name == name && !g.destroyed);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public string tag { get => go.tag; set => go.tag = value; }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
	}
}
