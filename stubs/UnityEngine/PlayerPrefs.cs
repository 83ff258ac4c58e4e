// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a JSON file (UNITY_PLAYERPREFS,
// default ~/.rpg-game/playerprefs.json) written on each change, so the values survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}
		static Store store;

		static string FilePath => Settings.Get("UNITY_PLAYERPREFS",
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".rpg-game", "playerprefs.json"));

		static Store S
		{
			get
			{
				if (store != null) return store;
				try { if (File.Exists(FilePath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)); }
				catch (Exception e) { Debug.LogWarning("PlayerPrefs: cannot read " + FilePath + ": " + e.Message); }
				return store = store ?? new Store();
			}
		}
		internal static void Reload() => store = null;

		public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out string v) ? v : defaultValue;
		/// <summary>
		/// Each set writes the file at once, where Unity writes on Save or when the application
		/// quits.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); S.ints[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); S.strings[key] = value ?? ""; Save(); }
		static void Remove(string key) { S.ints.Remove(key); S.strings.Remove(key); }

		public static void Save()
		{
			string path = Path.GetFullPath(FilePath);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, JsonSerializer.Serialize(S));
		}
	}
}
