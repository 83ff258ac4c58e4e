using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 게임 화면의 UI (스테이지, 자산, 팝업)
/// </summary>
public class UIManager : SingletonMono<UIManager>
{
	const float POPUP_OPEN_TIME = 0.3f;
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
	public UIFont jpnFont;

	public void Init()
	{
	}

	public void ShowClearBonus(int battlePower, AssetType assetType, int amount)
	{
	}

	public void ShowEventPopup()
	{
	}

	public void ShowPopup(PopupType popupType)
	{
	}

	public void ShowConfirmPopup(ConfirmPopupType confirmPopupType)
	{
	}

	public void SetUICameraEventMask(LayerType layer)
	{
	}

	public void SetPvPButtonsEnable()
	{
	}

	public void UpdateAssetText()
	{
	}

	public int GetSelectedCharacterButtonIndex()
	{
		return 0;
	}

	public bool IsExistActivePopup()
	{
		return false;
	}

	public void CloseActivePopup()
	{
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
			yield return new WaitForSeconds(POPUP_CLOSE_TIME);
			container.SetActive(false);
		}
	}
}
