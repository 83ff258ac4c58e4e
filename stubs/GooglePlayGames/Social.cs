// Stands in for UnityEngine.Social and UnityEngine.SocialPlatforms: the static front of the active
// social platform (here Google Play Games, see PlayGamesPlatform.cs).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string id { get; }
		string userName { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		static ISocialPlatform active;

		// Play Games is the only platform in the stand-in, so it answers before Activate too.
		public static ISocialPlatform Active
		{
			get { return active ?? GooglePlayGames.PlayGamesPlatform.Instance; }
			set { active = value; }
		}

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void LoadScores(string board, Action<IScore[]> callback) { Active.LoadScores(board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
