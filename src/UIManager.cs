/*
 * Drives the in-game UI: asset labels, the clear-reward text, the event and game-over popups with
 * an optional auto countdown, the PvP search buttons, and a shared open/close animation for popups
 * under "UI Root/Popup". Coroutines on this component scale each popup in and out and switch its
 * parent container on for opening and off after closing. GetActivePopup and CloseActivePopup rely
 * on those containers to find and dismiss the top popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 게임 화면의 UI (스테이지, 자산, 팝업)
/// </summary>
public class UIManager : SingletonMono<UIManager>
{
	const float POPUP_OPEN_TIME = 0.3f;
	/// <summary>
	/// The close time is both the tween length and the wait before the container is turned off, so
	/// the two stay in step.
	/// </summary>
	const float POPUP_CLOSE_TIME = 0.3f;

	public UILabel stageText;
	public GameObject pvpContainer;
	public AnimationCurve animationOpenCurve;
	public AnimationCurve animationCloseCurve;
	public PvPMenuItem lastItem;
	public GameObject dailyQuest;
	public Image portraitAlly;
	public Image portraitOpponent;
	public UILabel opponentName;
	public PvPMenuItem[] pvpItems;
	public UIFont jpnFont;
	// 전투 UI
	public UILabel goldText;
	public UILabel jewelText;
	public UILabel heartText;
	public UILabel clearBonusText;
	public GameObject eventPopup;
	public GameObject gameOverPopup;
	public int selectedCharacterButtonIndex;
	public LayerType uiCameraEventMask = LayerType.UI;

	public void Init()
	{
		UpdateAssetText();
		dailyQuest.GetComponent<UILabel>().text = Locale.Text("Daily Quest");
		// PopupCharacter is initialised before Inventory because the inventory's slot refresh
		// queries the character popup.
		PopupCharacter.Instance.Init();
		Inventory.Instance.Init();
	}

	// 클리어 보상을 보여주고, 슬롯의 캐릭터들에게 보너스 전투력을 준다
	public void ShowClearBonus(int battlePower, AssetType assetType, int amount)
	{
		// Empty slots return null and are skipped. The bonus accumulates on bonusAttackPower, and
		// UpdateUnitsData then applies it to units already on the field.
		for (int i = 0; i < Global.MAX_CHARACTER_SLOT; i++)
		{
			CharacterData data = Singleton<DataManager>.Instance.GetCharacterData(i);
			if (data != null)
				data.bonusAttackPower += battlePower;
		}
		SingletonMono<UnitManager>.Instance.UpdateUnitsData();

		string text = Locale.Text("Stage Clear Reward") + "\n" + Locale.Text(assetType.ToString()) + " +" + amount;
		if (battlePower > 0)
			text += "\n" + Locale.Text("Bonus Power") + " +" + battlePower;
		clearBonusText.text = text;
		clearBonusText.gameObject.SetActive(true);
		// Cancelling first restarts the 2-second timer: a second clear 1.5 s after the first keeps
		// the label up until 3.5 s instead of hiding it at 2 s.
		CancelInvoke("HideClearBonus");
		Invoke("HideClearBonus", 2f);
	}

	void HideClearBonus()
	{
		clearBonusText.gameObject.SetActive(false);
	}

	// 10 스테이지마다 뜨는 팝업, 3초 뒤 닫힌다
	public void ShowEventPopup()
	{
		SetText(eventPopup, "Text", Locale.Text("Daily Quest"));
		PopupAnimation(eventPopup, PopupAnimationType.Open, 0f);
		// The close is scheduled now through the delay argument, so the popup shuts 3 seconds
		// later without any further call.
		PopupAnimation(eventPopup, PopupAnimationType.Close, 3f);
	}

	public void ShowPopup(PopupType popupType)
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		DataManager data = Singleton<DataManager>.Instance;
		// 팝업이 뜨기 전에 다시 시작했으면 띄우지 않는다
		if (gm.isGameOver == false)
			return;
		SetText(gameOverPopup, "Title", Locale.Text("Restart"));
		SetText(gameOverPopup, "Message", Locale.Text("Unfortunately you are annihilated.\r\nWhat do you want to do?"));
		SetText(gameOverPopup, "Restart/Label", string.Format(Locale.Text(DictStringType.Restart), data.userData.GetRestartStage()));
		SetText(gameOverPopup, "Revive/Label", Locale.Text("Start again from the first stage"));
		SetText(gameOverPopup, "Count", string.Empty);
		gameOverPopup.transform.Find("Revive").GetComponent<UIButton>().isEnabled = gm.CanRevive();
		PopupAnimation(gameOverPopup, PopupAnimationType.Open, 0f);

		// Auto restart wins: when both options are on, the coroutine gets true and restarts. Auto
		// revive alone runs only if a revive is possible.
		if (data.IsAutoRestart() || (data.IsAutoRevive() && gm.CanRevive()))
			StartCoroutine(coAutoRestart(data.IsAutoRestart()));
	}

	// 자동 재시작/부활: GetRestartCount초를 센 뒤 (그 사이 버튼을 누르지 않았으면)
	IEnumerator coAutoRestart(bool restart)
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		// Counts down one second per step and stops once isGameOver turns false. With a count of
		// 5, the label shows 5 to 1 and the action fires after 5 seconds; a count of 0 or less
		// acts at once.
		for (int i = DataManager.GetRestartCount(); i > 0; i--)
		{
			SetText(gameOverPopup, "Count", i.ToString());
			yield return new WaitForSeconds(1f);
			if (gm.isGameOver == false)
				yield break;
		}
		if (restart)
			gm.DoRestart();
		else
			OnClickRevive();
	}

	// 부활 버튼: 하트를 GetNeedToRestartHeart개 쓰고 첫 스테이지부터 (하트가 없으면 버튼이 꺼져 있다)
	public void OnClickRevive()
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		// CanRevive is checked again because the countdown reaches this method without the button.
		if (gm.CanRevive() == false)
			return;
		Singleton<DataManager>.Instance.ConsumeAsset(AssetType.Heart, DataManager.GetNeedToRestartHeart());
		gm.DoRevive();
	}

	static void SetText(GameObject parent, string path, string text)
	{
		// A path missing under parent makes Find return null, and this line then throws.
		parent.transform.Find(path).GetComponent<UILabel>().text = text;
	}

	public void ShowConfirmPopup(ConfirmPopupType confirmPopupType)
	{
		SingletonMono<ConfirmPopup>.Instance.Show(confirmPopupType);
	}

	public void SetUICameraEventMask(LayerType layer)
	{
		uiCameraEventMask = layer;
	}

	// PvP 메뉴의 검색 버튼들을 켠다 (검색하는 동안은 false로 끈다)
	public void SetPvPButtonsEnable(bool enable = true)
	{
		foreach (PvPMenuItem item in pvpItems)
			item.button.isEnabled = enable;
	}

	public void UpdateAssetText()
	{
		DataManager data = Singleton<DataManager>.Instance;
		goldText.text = data.GetAsset(AssetType.Gold).ToString();
		jewelText.text = data.GetAsset(AssetType.Jewel).ToString();
		heartText.text = data.GetAsset(AssetType.Heart).ToString();
	}

	public int GetSelectedCharacterButtonIndex()
	{
		return selectedCharacterButtonIndex;
	}

	public bool IsExistActivePopup()
	{
		return GetActivePopup() != null;
	}

	// 맨 위 (나중에 놓인) 켜진 팝업 컨테이너
	static Transform GetActivePopup()
	{
		// Checks later children first and reads activeSelf, so the last active container among the
		// siblings wins.
		Transform popups = GameObject.Find("UI Root/Popup").transform;
		for (int i = popups.childCount - 1; i >= 0; i--)
			if (popups.GetChild(i).gameObject.activeSelf)
				return popups.GetChild(i);
		return null;
	}

	// 맨 위 팝업을 그 팝업의 닫기 버튼처럼 닫는다 (확인 팝업은 취소)
	public void CloseActivePopup()
	{
		Transform top = GetActivePopup();
		if (top == null)
			return;
		// The checks run in this order, so a container holding a ConfirmPopup is cancelled even if
		// it also holds other popups.
		PopupDoUpgrade doUpgrade = top.GetComponentInChildren<PopupDoUpgrade>();
		if (top.GetComponent<ConfirmPopup>() != null)
			top.GetComponent<ConfirmPopup>().OnClickCancel();
		else if (top.GetComponent<PopupContact>() != null)
			top.GetComponent<PopupContact>().Close();
		else if (top.GetComponent<PopupCharacter>() != null)
			top.GetComponent<PopupCharacter>().Close();
		else if (doUpgrade != null)
		{
			// 강화가 끝나기 전에는 닫기 버튼이 꺼져 있다
			if (doUpgrade.button.isEnabled)
				doUpgrade.OnClickClose();
		}
		else
			PopupAnimation(top.Find("Popup").gameObject, PopupAnimationType.Close, 0f);
	}

	/// <summary>
	/// 팝업을 열거나 닫는다 (pauseBattle: 열 때 전투를 멈추고 닫을 때 재개)
	/// </summary>
	public void PopupAnimation(GameObject popup, PopupAnimationType type, bool pauseBattle)
	{
		if (pauseBattle)
			SingletonMono<GameManager>.Instance.SetPausePlayBattle(type == PopupAnimationType.Open);
		PopupAnimation(popup, type, 0f);
	}

	/// <summary>
	/// 팝업을 열거나 닫는다, 팝업의 부모(팝업 컨테이너)를 켜고 끈다
	/// </summary>
	public void PopupAnimation(GameObject popup, PopupAnimationType type, float delay)
	{
		StartCoroutine(coPopupAnimation(popup, type, delay));
	}

	IEnumerator coPopupAnimation(GameObject popup, PopupAnimationType type, float delay)
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);

		GameObject container = popup.transform.parent.gameObject;
		if (type == PopupAnimationType.Open)
		{
			container.SetActive(true);
			popup.SetActive(true);
			popup.transform.localScale = Vector3.zero;
			TweenScale.Begin(popup, POPUP_OPEN_TIME, Vector3.one).animationCurve = animationOpenCurve;
		}
		else
		{
			TweenScale.Begin(popup, POPUP_CLOSE_TIME, Vector3.zero).animationCurve = animationCloseCurve;
			// Only the container is deactivated after closing; the popup stays active at zero
			// scale until the next Open rescales it.
			yield return new WaitForSeconds(POPUP_CLOSE_TIME);
			// 닫는 동안 다시 열렸으면 (열기 트윈이 뒤에 시작됐으면) 끄지 않는다
			if (popup.GetComponent<TweenScale>().to == Vector3.zero)
				container.SetActive(false);
		}
	}
}
