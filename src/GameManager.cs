/*
 * Drives a play session. At startup it waits for DataManager's data, which was either loaded by
 * the start scene or is loaded here with completion signalled by loadCompleteEvent. Then
 * coInitGame restores the saved stage and initialises the UI, sound, units and AP. Every frame,
 * DataManager gets the pause-aware, clamped time step from GetDeltaTime. Clearing a stage shows
 * the bonus, saves the next stage, advances the stage, reports to GPGSManager and grants jewels.
 * Game over, restart, revive, quit and the PvP round run through coroutines that share stage,
 * isPauseBattle, searchingOpponent and isPvPMode.
 */
using UnityEngine;
using System.Collections;

public class GameManager : SingletonMono<GameManager>
{
	/// <summary>
	/// Current stage number. DoIncreaseStage raises it, and GPGSManager.UpdateAchievements reads it
	/// right after.
	/// </summary>
	public int stage = 1;
	public bool isGameOver = true;
	public bool isPauseBattle = false;
	/// <summary>
	/// Multiplier applied in GetDeltaTime. GetGameSpeedFactor returns its inverse.
	/// </summary>
	public float gameSpeed = 1f;
	public bool loadDataComplete = false;

    /// <summary>
    /// While this is true, SetPausePlayBattle ignores requests to unpause. coPvPOver clears it.
    /// </summary>
    public bool searchingOpponent;
	/// <summary>
	/// Skill.UseSkill reads this to decide how a cast is routed.
	/// </summary>
	public bool isPvPMode = false;
	public PvPType pvpType;

	//카메라 
	Vector3 ResetCamera;
	Vector3 Origin;
	Vector3 Diference;
	bool Drag= false;

    #region release,test
    public static bool isRelease = true;
    #endregion

    void Awake()
	{
		//화면 꺼짐 방지
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

        
	}

	// Use this for initialization
	void Start()
	{
		ResetCamera = Camera.main.transform.position;

		// If the data did not come from the start scene, it is loaded here, and Init waits for
		// loadCompleteEvent.
		if (DataManager.loadDataFromStartScene == false)
		{
			
			SoundManager.instance.SetSoundList();
			
			Singleton <DataManager>.Instance.Init();
			Singleton<DataManager>.Instance.loadCompleteEvent += OnLoadComplete;
		}
		else
		{
			Init();
		}
		

	}

	void OnLoadComplete()
	{
		Init();
	}

	void Init()
	{
		loadDataComplete = true;
		StartCoroutine(coInitGame());
	}

	IEnumerator coInitGame()
	{

		// The session resumes from the restart stage stored in userData.
		stage = Singleton<DataManager>.Instance.userData.GetRestartStage();
		SingletonMono<UIManager>.Instance.stageText.text = stage.ToString();

		SingletonMono<UIManager>.Instance.Init();
		
		SoundManager.instance.PlayBGM(0, 1.0f);

		if (Singleton<DataManager>.Instance.soundOn)
		{
			SoundManager.instance.playSound("gamestart", 1.0f);
		}

		if (Singleton<DataManager>.Instance.musicOn)
		{
			SoundManager.instance.PlayBGM(3, 0.5f);
		}

		SingletonMono<UnitManager>.Instance.Init();
		
		SingletonMono<UIAPManager>.Instance.Init();

        Debug.Log("did:" + Singleton<DataManager>.Instance.GetUserID());

		yield return null;
	}

	void Update()
	{
		Singleton<DataManager>.Instance.Update(GetDeltaTime());
	}

	public void ClearStage()
	{
		// The battle-power bonus is granted only the first time a new max stage is cleared; jewels
		// are shown either way, and DoIncreaseStage grants the same amount.
		int bonusJewel = DataManager.GetBonusJewel(stage);
		if (Singleton<DataManager>.Instance.userData.IsClearedNewMaxStage(stage))
		{
			SingletonMono<UIManager>.Instance.ShowClearBonus(DataManager.GetBonusBattlePower(stage), AssetType.Jewel, bonusJewel);
		}
		else
		{
			SingletonMono<UIManager>.Instance.ShowClearBonus(0, AssetType.Jewel, bonusJewel);	
		}

		// The stage is saved as stage+1 before DoIncreaseStage raises the field, so afterwards the
		// saved value and the field agree.
		Singleton<DataManager>.Instance.userData.SetCurrentStage(stage + 1);

		// Every tenth cleared stage opens the event popup. For example, clearing stage 10 or 20
		// opens it, but clearing 15 does not.
		if (stage%10 == 0)
		{
			SingletonMono<UIManager>.Instance.ShowEventPopup();
		}

		DoIncreaseStage(bonusJewel);
	}

	public void GameOver()
	{
		isGameOver = true;
		
		// The flag is set at once. The popup appears about three seconds later: the BGM stops, one
		// second passes, the sound plays, then two more seconds pass.
		StartCoroutine(coGameOver());
	}

	IEnumerator coGameOver()
	{
		SoundManager.instance.StopBGM();
		yield return new WaitForSeconds(1.0f);

		SoundManager.instance.playSound("gameover", 1.0f);

		yield return new WaitForSeconds(2.0f);

		SingletonMono<UIManager>.Instance.ShowPopup(PopupType.GameOver);
	}

	public void DoRestart()
	{
		isGameOver = false;

		// Takes the stage from userData, in the same way coInitGame does.
		SetStage(Singleton<DataManager>.Instance.userData.GetRestartStage());
		SingletonMono<UnitManager>.Instance.DoRestart();
	}

	public void DoRevive()
	{
		isGameOver = false;

		// Reviving resets progress, so the max cleared stage and the current stage both go back to
		// 1.
		Singleton<DataManager>.Instance.userData.maxClearStage = 1;

		SetStage(1);
		SingletonMono<UnitManager>.Instance.DoRestart();
	}

	public bool CanRevive()
	{
		// True when at least one Heart is held.
		if (Singleton<DataManager>.Instance.GetAsset(AssetType.Heart) > 0 ) return true;
		return false;
	}




	void LateUpdate()
	{
		
		
		if (Drag == false && Input.GetMouseButtonUp(0))
		{
		}

		if (Input.GetMouseButtonUp(1))
		{
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		}
	}

	void OnDrawGizmos()
	{
	}



	public void SetStage(int stage)
	{
		this.stage = stage;
		SingletonMono<UIManager>.Instance.stageText.text = this.stage.ToString();
	}

	void DoIncreaseStage(int bonusJewel)
	{
		stage++;
		SingletonMono<UIManager>.Instance.stageText.text = stage.ToString();

        if (stage > 1)
        {
            // StageClear2 is reported with 1, which GPGSManager adds to its running count on each
            // clear.
            SingletonMono<GPGSManager>.Instance.AddScore(BoardType.StageClear2, 1);
            SingletonMono<GPGSManager>.Instance.UpdateAchievements();
        }

		// The jewel bonus is the one the clear bonus popup showed for the cleared stage.
		Singleton<DataManager>.Instance.IncreaseAsset(AssetType.Jewel, bonusJewel, AssetGainReason.StageClear);
	}

	public bool IsPauseBattle()
	{
		return isPauseBattle;
	}

	public void SetPausePlayBattle(bool pause)
	{
        // Pausing always goes through, but unpausing is blocked while an opponent search is
        // running.
        if (searchingOpponent && !pause)
            return;

        isPauseBattle = pause;
	}

	public static float GetDeltaTime()
	{
		if (SingletonMono<GameManager>.Instance.isPauseBattle)
		{
			return 0.0f;
		}
		else
		{
			// A long frame is capped at 0.05 s before scaling. For example, a 0.1 s frame at
			// gameSpeed 2 gives 0.1, and a 0.016 s frame gives 0.032.
			return Mathf.Clamp(Time.deltaTime, 0, 0.05f)*SingletonMono<GameManager>.Instance.gameSpeed;
		}
	}

	public int GetCurrentStage()
	{
		return stage;
	}

	public int GetMaxClearedStage()
	{
		return Singleton<DataManager>.Instance.userData.maxClearStage;
	}

	public void GameQuitPopup()
	{
		// The handler removes itself when the popup closes, so each time the popup is shown the
		// battle resumes once.
		ConfirmPopup.closePopupEvent += OnClosePopupEvent;
		SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.GameExit);
	}

	void OnClosePopupEvent()
	{
		ConfirmPopup.closePopupEvent -= OnClosePopupEvent;
		SetPausePlayBattle(false);
		SingletonMono<UIManager>.Instance.SetUICameraEventMask(LayerType.UI);
	}

	public void GameQuit()
	{
		SetPausePlayBattle(true);

        Singleton<DataManager>.Instance.userData.SaveToServer();
	
		// Application.Quit runs two seconds after the pause and the SaveToServer call.
		StartCoroutine(coGameQuit());
	}

	IEnumerator coGameQuit()
	{

		yield return new WaitForSeconds(2);

		Application.Quit();
	}

	public void SearchingOpponent()
	{
		SingletonMono<GameManager>.Instance.SetPausePlayBattle(true);
		// Once this is set, unpause requests are ignored until coPvPOver clears the flag.
		searchingOpponent = true;
	}

	public void SetPvPMode(bool pvpMode)
	{
		// Passing false changes nothing. In this code, isPvPMode is cleared only by coPvPOver.
		if (pvpMode)
		{
			isPvPMode = true;
		
			SingletonMono<UnitManager>.Instance.Clear();
		}
		else
		{
			
		}
	}

	public void StartPvP()
	{
		SingletonMono<UnitManager>.Instance.InitPvP();
	}


	public void PvPOver(UnitTeam winnerTeam)
	{
		StartCoroutine(coPvPOver(winnerTeam));
	}

	IEnumerator coPvPOver(UnitTeam winnerTeam)
	{
		SoundManager.instance.StopBGM();
		yield return new WaitForSeconds(2);

		SetPausePlayBattle(true);

		GameObject frame = SingletonMono<UIManager>.Instance.pvpContainer.transform.Find("Back").gameObject;
		GameObject popup = SingletonMono<UIManager>.Instance.pvpContainer.transform.Find("Popup3").gameObject;

		tk2dTextMesh title = popup.transform.Find("Title").gameObject.GetComponent<tk2dTextMesh>();


		if (winnerTeam == UnitTeam.Ally)
		{
			SoundManager.instance.playSound("victory", 1.0f);

			title.text = "PvP Win!";

			// The reward reason defaults to PvP3Win and becomes PvP5Win or PvP8Win depending on
			// pvpType. The jewel amount is also taken from pvpType.
			var type = AssetGainReason.PvP3Win;

			if (SingletonMono<GameManager>.Instance.pvpType == PvPType.PVP5)
			{
				type = AssetGainReason.PvP5Win;
			}
			else if (SingletonMono<GameManager>.Instance.pvpType == PvPType.PVP8)
			{
				type = AssetGainReason.PvP8Win;
			}

			Singleton<DataManager>.Instance.IncreaseAsset(AssetType.Jewel, Singleton<DataManager>.Instance.GetJewelForPvPWin(SingletonMono<GameManager>.Instance.pvpType), type);
			Singleton<DataManager>.Instance.userData.SetPvPWin(SingletonMono<GameManager>.Instance.pvpType, true);
		}
		else
		{
			SoundManager.instance.playSound("lose", 1.0f);

			title.text = "PvP Lose!";
			Singleton<DataManager>.Instance.userData.SetPvPWin(SingletonMono<GameManager>.Instance.pvpType, false);
		}
	

		SingletonMono<UIManager>.Instance.pvpContainer.SetActive(true);
		frame.SetActive(true);
		popup.SetActive(true);

		// The popup grows from zero scale to full over 0.5 s and stays until four seconds after
		// the tween started. It then shrinks over 0.3 s and is hidden.
		popup.transform.localScale = Vector3.zero;
		Vector3 scaleTo = new Vector3(1.0f, 1.0f, 1.0f);

		TweenScale tween = TweenScale.Begin(popup, 0.5f,scaleTo);
		tween.animationCurve = SingletonMono<UIManager>.Instance.animationOpenCurve;

		yield return new WaitForSeconds(4);

		scaleTo = new Vector3(0.0f, 0.0f, 1.0f);
		
		tween = TweenScale.Begin(popup, 0.3f,scaleTo);
		tween.animationCurve = SingletonMono<UIManager>.Instance.animationCloseCurve;

		yield return new WaitForSeconds(0.3f);
		frame.SetActive(false);
		popup.SetActive(false);
		SingletonMono<UIManager>.Instance.pvpContainer.SetActive(false);

        SingletonMono<UIManager>.Instance.lastItem.buttonLabel.text = Locale.Text("Search");
        SingletonMono<UIManager>.Instance.SetPvPButtonsEnable();

		yield return new WaitForSeconds(1);

		// searchingOpponent must be cleared before SetPausePlayBattle(false), or the unpause would
		// be ignored.
		isPvPMode = false;
		searchingOpponent = false;
		SetPausePlayBattle(false);

		SoundManager.instance.PlayBGM(0, 1.0f);

		DoRestart();

        SingletonMono<UIManager>.Instance.dailyQuest.SetActive(true);
	}

	public float GetGameSpeedFactor()
	{
		// Returns the inverse of gameSpeed, so a speed of 2 gives 0.5. A gameSpeed of 0 gives
		// positive infinity.
		return 1.0f/ gameSpeed;
	}


}
