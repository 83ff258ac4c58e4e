/*
 * Wraps Google Play Games behind Unity's Social API. Init activates the platform and signs in, and
 * the other methods branch on Social.localUser.authenticated, so nothing is sent while signed out.
 * Scores go to one of six leaderboards chosen by BoardType. For StageClear2 and the PvP boards,
 * myScores keeps a running total per board that is seeded once from the server and then counted up
 * locally. Achievements are picked from GameManager's current stage. When the player is signed
 * out, the two show-UI methods raise a login prompt instead and move its menu between layers with
 * timed Invoke calls.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GPGSManager : SingletonMono<GPGSManager>
{
	bool login = false;
	/// <summary>
	/// Running total per board, indexed by the BoardType value. A zero slot means it has not been
	/// loaded yet, which makes AddScore fetch the board first.
	/// </summary>
	long[] myScores;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void Init()
	{
		// Ten slots. AddScore indexes this array, so Init has to run before any score is added.
		myScores = new long[10];

		if(SystemInfo.deviceType != DeviceType.Desktop)
		{
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		}
		
		// Activate comes before DoLogin so that Social.localUser and Social.Active are the Play
		// Games ones. DoLogout and GetImageURL later cast Social.Active to PlayGamesPlatform.
		GooglePlayGames.PlayGamesPlatform.Activate();

		DoLogin();
	}

	public void DoLogin()
	{
		// Skips a second authentication request when the player is already signed in.
		if(!Social.localUser.authenticated)
			Social.localUser.Authenticate(LoginCallback);
	}

	void LoginCallback(bool result)
	{
	}

	public void ShowAchiveUI()
	{
		if (!Social.localUser.authenticated)
		{
			// The method is invoked by its name string, so renaming SetPopupMeneLayerUI breaks
			// this without a compile error. One second later the popup menu's parent moves to the
			// UI layer.
			Invoke("SetPopupMeneLayerUI", 1);
			// OnConfirm removes itself on the first answer, so each prompt is paired with one move
			// back to the Popup layer.
			ConfirmPopup.confirmPopupEvent += OnConfirm;
			SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.NeedToLoginToGPGS);
			return;
		} 

		Social.ShowAchievementsUI();	
	}

	public void ShowLeaderboardUI()
	{
		if (!Social.localUser.authenticated)
		{
			Invoke("SetPopupMeneLayerUI", 1);
			ConfirmPopup.confirmPopupEvent += OnConfirm;
			SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.NeedToLoginToGPGS);
			return;
		}

		Social.ShowLeaderboardUI();	
	}

	void OnConfirm(bool confirm)
	{
		ConfirmPopup.confirmPopupEvent -= OnConfirm;
		Invoke("SetPopupMeneLayerPopup", 1);
	}

	void SetPopupMeneLayerUI()
	{
		// GameObject.Find needs this exact hierarchy path, and the layer change is applied to the
		// parent of the found Popup object.
		var go = GameObject.Find("UI Root/Popup/PopupMenu/Popup").gameObject;

		Util.SetLayer(go.transform.parent, LayerType.UI);
	}

	void SetPopupMeneLayerPopup()
	{
		var go = GameObject.Find("UI Root/Popup/PopupMenu/Popup").gameObject;

		Util.SetLayer(go.transform.parent, LayerType.Popup);
	}

	//GPGS
	public void AddScore(BoardType bt, long score)
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}

		string sBoard = string.Empty;

		switch (bt)
		{
			case BoardType.StageClear1:
			{
				sBoard = Global.leaderboard_stage_clear_ranking1;
				break;
			}
			case BoardType.StageClear2:
			{
				sBoard = Global.leaderboard_stage_clear_ranking2;
				break;
			}
			case BoardType.PvPRanking3:
			{
				sBoard = Global.leaderboard_pvp3_ranking;
				break;
			}
			case BoardType.PvPRanking5:
			{
				sBoard = Global.leaderboard_pvp5_ranking;
				break;
			}
			case BoardType.PvPRanking8:
			{
				sBoard = Global.leaderboard_pvp8_ranking;
				break;
			}
			case BoardType.BattlePower:
			{
				sBoard = Global.leaderboard_team_battle_power_ranking;
				break;
			}
				
		}

		// These two boards take the passed value as is. The others keep a running count in
		// myScores.
		if (bt == BoardType.BattlePower || bt == BoardType.StageClear1)
		{
			Social.ReportScore (score, sBoard, (bool success) => {

			});
		}
		else
		{
			// A zero slot means the cache is unset, so the board is fetched and the total is built
			// inside the LoadScores callback. The slot stays zero until that callback runs.
			if (myScores [(int)bt] == 0)
			{
				Social.LoadScores (sBoard, (IScore[] scores) =>
					{
						// A player not yet on the board starts from 0.
						myScores[(int)bt] = score;
						for (int i = 0; i < scores.Length; ++i) {
							if (scores [i].userID == Social.localUser.id)
							{
								// The player's score on the board plus this report, e.g. 7 and 1 store 8.
								myScores[(int)bt] = scores[i].value + score;
								break;
							}
						}
				
						Debug.Log (bt.ToString () + ", Score:" + myScores[(int)bt]);

						Social.ReportScore (myScores[(int)bt], sBoard, (bool success) => {
			
						});
				});
			} 
			else
			{
				// The cached path adds one per call whatever score is passed. For example, a cache
				// of 8 reports 9.
				myScores [(int)bt]++;

				Debug.Log (bt.ToString () + ", Score:" + myScores[(int)bt]);

				Social.ReportScore (myScores[(int)bt], sBoard, (bool success) => {
					
				});
			}

		}
	}

	//GPGS
	public void UpdateAchievements()
	{
		if (!Social.localUser.authenticated)
		{
			return;
		}

		string sName = string.Empty;

		// Stage is read after it has been incremented, so stage 2 means the first stage was
		// cleared and stage 11 the tenth; stages in between unlock nothing.
		if (SingletonMono<GameManager>.Instance.stage == 2)
		{
			sName = Global.achievement_first_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 11)
		{
			sName = Global.achievement_10th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 51)
		{
			sName = Global.achievement_50th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 101)
		{
			sName = Global.achievement_100th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 501)
		{
			sName = Global.achievement_500th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 1001)
		{
			sName = Global.achievement_1000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 2001)
		{
			sName = Global.achievement_2000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 3001)
		{
			sName = Global.achievement_3000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 4001)
		{
			sName = Global.achievement_4000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 5001)
		{
			sName = Global.achievement_5000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 6001)
		{
			sName = Global.achievement_6000th_stage_clear;
		}
		else if (SingletonMono<GameManager>.Instance.stage == 7001)
		{
			sName = Global.achievement_7000th_stage_clear;
		}

		// Stages with no milestone leave sName empty, so nothing is reported. A progress of 100
		// marks the achievement as complete.
		if (sName != string.Empty)
		{
			Social.ReportProgress (sName, 100, (bool success) => {	});
		}
	}

	public string GetID()
	{
		if (Social.localUser.authenticated)
		{
			return Social.localUser.id;
		}

		// Sentinel returned instead of a user ID while signed out.
		return "NotLogin";
	}

	public void DoLogout()
	{
		if (Social.localUser.authenticated)
		{
			(Social.Active as GooglePlayGames.PlayGamesPlatform).SignOut ();
		}
	}

	public string GetImageURL()
	{
		if (Social.localUser.authenticated)
		{
			return (Social.Active as GooglePlayGames.PlayGamesPlatform).GetUserImageUrl ();
		}

		return string.Empty;
	}

	public string GetName()
	{
		if (Social.localUser.authenticated)
		{
			return Social.localUser.userName;
		}

		return string.Empty;
	}

	public bool IsLogon()
	{
		return Social.localUser.authenticated;
	}
}
