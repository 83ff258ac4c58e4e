// Stands in for Unity Ads (UnityEngine.Advertisements): ready after Initialize; Show reports Finished,
// as if the ad was watched.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		static bool initialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string gameId)
		{
			initialized = true;
			Debug.Log("[Ads] initialized, game " + gameId);
		}

		public static bool IsReady() { return initialized; }
		public static bool IsReady(string zoneId) { return initialized; }

		public static void Show() { Show(null, null); }

		public static void Show(string zoneId, ShowOptions options)
		{
			// After Initialize every ad reports Finished at once, never Skipped, and nothing is
			// played, unlike Unity Ads.
			ShowResult result = initialized ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log("[Ads] ad " + (zoneId ?? "default") + " shown: " + result);
			if (options != null && options.resultCallback != null) options.resultCallback(result);
		}
	}
}
