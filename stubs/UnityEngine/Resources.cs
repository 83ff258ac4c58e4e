// Stand-in for the Unity engine (UnityEngine): Resources. The host registers the prefabs the scripts
// instantiate; any other path gives a blank one named after the path's last part (missing art is blank).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		// Object.Instantiate of the loaded prefab runs the factory.
		public static void RegisterPrefab(string path, Func<GameObject> factory) => prefabs[path] = factory;

		public static Object Load(string path) => Load(path, typeof(GameObject));
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		public static Object Load(string path, Type type)
		{
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				prefabs.TryGetValue(path, out Func<GameObject> factory);
				return new GameObject(name, true) { factory = factory };
			}
			if (type == typeof(AudioClip)) return new AudioClip { name = name };
			if (type == typeof(Texture2D)) return new Texture2D(1, 1) { name = name };
			if (type == typeof(Sprite)) return Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), Vector2.zero);
			return null;
		}
	}
}
