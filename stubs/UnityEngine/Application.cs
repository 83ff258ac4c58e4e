// Stand-in for the Unity engine (UnityEngine): Application, SystemInfo, Screen, Debug and the device
// settings, read from environment variables (desktop defaults) when first used.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
		Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
		Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
		Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified,
		ChineseTraditional, Unknown,
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
		LinuxPlayer = 13, LinuxEditor = 16,
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	internal static class Settings
	{
		static readonly Dictionary<string, string> cache = new Dictionary<string, string>();
		internal static string Get(string key, string fallback)
		{
			if (!cache.TryGetValue(key, out string v))
			{
				v = Environment.GetEnvironmentVariable(key);
				cache[key] = v = string.IsNullOrEmpty(v) ? fallback : v;
			}
			return v;
		}
		internal static T Enum<T>(string key, T fallback) where T : struct =>
			System.Enum.TryParse(Get(key, fallback.ToString()), true, out T v) ? v : fallback;
		internal static void Reload() => cache.Clear();
	}

	public static class Application
	{
		/// <summary>
		/// Comes from environment settings with desktop defaults, not from the device, so it stays
		/// English unless UNITY_SYSTEM_LANGUAGE names another language.
		/// </summary>
		public static SystemLanguage systemLanguage => Settings.Enum("UNITY_SYSTEM_LANGUAGE", SystemLanguage.English);
		public static RuntimePlatform platform => Settings.Enum("UNITY_PLATFORM", RuntimePlatform.LinuxPlayer);
		public static string bundleIdentifier => Settings.Get("UNITY_BUNDLE_ID", "com.example.rpg");
		public static void LoadLevel(int index) => Engine.LoadScene(index);
		public static AsyncOperation LoadLevelAsync(int index) => Engine.LoadSceneAsync(index);
		public static void Quit() { Debug.Log("Application.Quit"); Engine.quitRequested = true; }
		/// <summary>
		/// Only prints the address; Unity would open it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("[OpenURL] " + url);
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType => Settings.Enum("UNITY_DEVICE_TYPE", DeviceType.Desktop);
		public static string deviceUniqueIdentifier => Settings.Get("UNITY_DEVICE_ID", "device-1");
		public static string operatingSystem => RuntimeInformation.OSDescription;
		public static string deviceModel => deviceType + " " + RuntimeInformation.OSArchitecture;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	// One line each on stdout.
	public static class Debug
	{
		/// <summary>
		/// Newlines are written as \n so that each message stays on one stdout line, and no stack
		/// trace is added, unlike Unity.
		/// </summary>
		static void Write(string tag, object message) =>
			Console.WriteLine(tag + " " + (message?.ToString() ?? "Null").Replace("\r", "").Replace("\n", "\\n"));
		public static void Log(object message) => Write("[Log]", message);
		public static void LogWarning(object message) => Write("[Warning]", message);
		public static void LogError(object message) => Write("[Error]", message);
		public static void LogException(Exception e) => Console.WriteLine("[Exception] " + e);
	}
}
