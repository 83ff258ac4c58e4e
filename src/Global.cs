/*
 * Holds game-wide values as static members: the client version and update URL, which can be
 * changed at run time, a free-build flag, the bundle identifier, starting assets, slot and data
 * limits, and the string ids of store products, leaderboards and achievements. In the shown code,
 * UIManager.ShowClearBonus reads MAX_CHARACTER_SLOT and PopupSystem.Download opens CHANGE_URL.
 */
using UnityEngine;

/// <summary>
/// 게임 전역 상수와 설정값
/// </summary>
public class Global
{
	/// <summary>
	/// A static field, not a const, so it can be replaced at run time, and every reader sees
	/// whatever instance it holds at that moment.
	/// </summary>
	public static ClientVersion CLIENT_VERSION = new ClientVersion(1, 0, 0);
	// 최신 버전을 받을 수 있는 URL, GetVersion에서 서버가 알려준다
	public static string CHANGE_URL = string.Empty;
	public static bool FREE_VERSION = true;
	/// <summary>
	/// Reads Application.bundleIdentifier on every access; nothing is cached.
	/// </summary>
	public static string PACKAGE { get { return Application.bundleIdentifier; } }

	public const int INIT_GOLD = 500;
	public const int INIT_JEWEL = 50;
	public const int MAX_CHARACTER_SLOT = 8;
	public const int MAX_CHARACTER_DATA = 20;
	public const int MAX_STAT_DATA = 10;
	public const int MAX_SKILL_DATA = 5;
	/// <summary>
	/// With one heart returning every HEART_REGEN_TIME seconds, refilling all five from zero takes
	/// 5 × 600 = 3000 seconds, or 50 minutes.
	/// </summary>
	public const int MAX_HEART = 5;
	// 하트 하나가 돌아오는 시간(초, 실제 시간)
	public const int HEART_REGEN_TIME = 600;
	public const int INVENTORY_COLUMN = 5;
	public const int INVENTORY_BASE_ROW = 3;

	public const string UNITYADS_ID = "1000001";

	// 인앱 상품
	public const string JEWEL100 = "jewel100";
	/// <summary>
	/// The ids are used as exact strings, so changing a value points at a different product even
	/// though the constant name stays the same.
	/// </summary>
	public const string JEWEL1000 = "jewel1000";
	public const string JEWEL3000 = "jewel3000";
	public const string JEWEL5000 = "jewel5000";
	public const string JEWEL10000 = "jewel10000";
	public const string JEWEL15000 = "jewel15000";
	public const string JEWEL20000 = "jewel20000";
	public const string AUTO1 = "auto_restart_2h";
	public const string AUTO2 = "auto_restart_6h";
	public const string AUTO3 = "auto_restart_12h";
	public const string SPEED1 = "game_speed_2h";
	public const string SPEED2 = "game_speed_6h";
	public const string SPEED3 = "game_speed_12h";

	// 리더보드
	public const string leaderboard_stage_clear_ranking1 = "leaderboard_stage_clear_ranking1";
	/// <summary>
	/// Each of these constants holds its own name as its value, so renaming a constant without
	/// changing its string keeps the old id.
	/// </summary>
	public const string leaderboard_stage_clear_ranking2 = "leaderboard_stage_clear_ranking2";
	public const string leaderboard_pvp3_ranking = "leaderboard_pvp3_ranking";
	public const string leaderboard_pvp5_ranking = "leaderboard_pvp5_ranking";
	public const string leaderboard_pvp8_ranking = "leaderboard_pvp8_ranking";
	public const string leaderboard_team_battle_power_ranking = "leaderboard_team_battle_power_ranking";

	// 업적
	public const string achievement_first_stage_clear = "achievement_first_stage_clear";
	public const string achievement_10th_stage_clear = "achievement_10th_stage_clear";
	public const string achievement_50th_stage_clear = "achievement_50th_stage_clear";
	public const string achievement_100th_stage_clear = "achievement_100th_stage_clear";
	public const string achievement_500th_stage_clear = "achievement_500th_stage_clear";
	public const string achievement_1000th_stage_clear = "achievement_1000th_stage_clear";
	public const string achievement_2000th_stage_clear = "achievement_2000th_stage_clear";
	public const string achievement_3000th_stage_clear = "achievement_3000th_stage_clear";
	public const string achievement_4000th_stage_clear = "achievement_4000th_stage_clear";
	public const string achievement_5000th_stage_clear = "achievement_5000th_stage_clear";
	public const string achievement_6000th_stage_clear = "achievement_6000th_stage_clear";
	public const string achievement_7000th_stage_clear = "achievement_7000th_stage_clear";
}
