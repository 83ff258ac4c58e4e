// Stands in for Google Play Games (GooglePlayGames.PlayGamesPlatform): a sign-in stand-in. A local player
// signs in (settings GPGS_PLAYER_ID / GPGS_PLAYER_NAME); scores and achievement progress are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static bool DebugLogEnabled;
		/// <summary>The stand-in server's blank portrait; the host sets it (env GPGS_PORTRAIT_URL wins).</summary>
		public static string portraitUrl = string.Empty;

		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }

		readonly LocalUser user = new LocalUser();
		// board -> user id -> best score; user id -> achievement id -> progress
		readonly Dictionary<string, Dictionary<string, long>> scores = new Dictionary<string, Dictionary<string, long>>();
		readonly Dictionary<string, Dictionary<string, double>> progress = new Dictionary<string, Dictionary<string, double>>();

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		/// <summary>Test-only: signs out and forgets the kept scores and achievements.</summary>
		public static void ResetStandIn()
		{
			instance = null;
			Social.Active = null;
		}

		public ILocalUser localUser { get { return user; } }

		public void SignOut()
		{
			Debug.Log("[PlayGames] signed out " + user.id);
			user.SignOut();
		}

		public string GetUserImageUrl()
		{
			// Every player gets the same portrait here, not the signed-in player's own image.
			string url = Environment.GetEnvironmentVariable("GPGS_PORTRAIT_URL");
			return !string.IsNullOrEmpty(url) ? url : (portraitUrl ?? string.Empty);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				Dictionary<string, long> best;
				if (!scores.TryGetValue(board, out best)) scores[board] = best = new Dictionary<string, long>();
				long old;
				// Only a higher score replaces the one kept for this board and user, and nothing
				// reaches a server; while signed out the score is dropped and the callback gets
				// false.
				if (!best.TryGetValue(user.id, out old) || score > old) best[user.id] = score;
				if (DebugLogEnabled) Debug.Log("[PlayGames] score " + score + " on " + board);
			}
			if (callback != null) callback(user.authenticated);
		}

		public void LoadScores(string board, Action<IScore[]> callback)
		{
			Dictionary<string, long> best;
			IScore[] result = user.authenticated && scores.TryGetValue(board, out best)
				? best.OrderByDescending(kv => kv.Value).Select(kv => (IScore)new Score(kv.Key, kv.Value)).ToArray()
				: new IScore[0];
			callback(result);
		}

		public void ReportProgress(string achievementID, double percent, Action<bool> callback)
		{
			if (user.authenticated)
			{
				Dictionary<string, double> mine;
				if (!progress.TryGetValue(user.id, out mine)) progress[user.id] = mine = new Dictionary<string, double>();
				double old;
				if (!mine.TryGetValue(achievementID, out old) || percent > old) mine[achievementID] = percent;
				if (DebugLogEnabled) Debug.Log("[PlayGames] achievement " + achievementID + " " + percent + "%");
			}
			if (callback != null) callback(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Dictionary<string, double> mine;
			// Logs the progress instead of showing the Play Games achievements screen.
			if (!user.authenticated || !progress.TryGetValue(user.id, out mine) || mine.Count == 0) { Debug.Log("[PlayGames] achievements: none"); return; }
			foreach (var kv in mine) Debug.Log("[PlayGames] achievement " + kv.Key + ": " + kv.Value + "%");
		}

		public void ShowLeaderboardUI()
		{
			if (!user.authenticated || scores.Count == 0) { Debug.Log("[PlayGames] leaderboards: none"); return; }
			foreach (var board in scores)
				foreach (var kv in board.Value.OrderByDescending(s => s.Value))
					Debug.Log("[PlayGames] leaderboard " + board.Key + ": " + kv.Key + " " + kv.Value);
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public string id { get; private set; } = string.Empty;
			public string userName { get; private set; } = string.Empty;

			// The settings are read at each sign-in, as a player would pick an account.
			public void Authenticate(Action<bool> callback)
			{
				// Sign-in here always succeeds, with no prompt, and the callback always gets true;
				// the real Play Games sign-in can fail or be cancelled.
				string device = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
				id = Environment.GetEnvironmentVariable("GPGS_PLAYER_ID");
				if (string.IsNullOrEmpty(id)) id = "player-" + (string.IsNullOrEmpty(device) ? "device-1" : device);
				userName = Environment.GetEnvironmentVariable("GPGS_PLAYER_NAME");
				if (string.IsNullOrEmpty(userName)) userName = "Player";
				authenticated = true;
				Debug.Log("[PlayGames] signed in " + id + " (" + userName + ")");
				if (callback != null) callback(true);
			}

			public void SignOut() { authenticated = false; id = userName = string.Empty; }
		}

		class Score : IScore
		{
			public string userID { get; }
			public long value { get; }
			public Score(string user, long score) { userID = user; value = score; }
		}
	}
}
