using UnityEngine;

/// <summary>
/// 확인, 취소 팝업 ("UI Root/Popup/PopupConfirm", 글은 Popup/Message)
/// </summary>
public class ConfirmPopup : SingletonMono<ConfirmPopup>
{
	public static event ClosePopupEventHandler closePopupEvent;
	public static event ConfirmPopupEventHandler confirmPopupEvent;

	public UILabel message;
	ConfirmPopupType type;

	// "Cancel"은 번역이 없어 씬의 글 그대로
	void Awake()
	{
		message.transform.parent.Find("Confirm").GetComponentInChildren<UILabel>().text = Locale.Text("Confirm");
	}

	// 종류에 맞는 글로 연다, 게임 종료를 묻는 동안은 전투를 멈춘다 (닫으면 GameManager가 재개)
	public void Show(ConfirmPopupType type)
	{
		this.type = type;
		switch (type)
		{
			case ConfirmPopupType.GameExit: message.text = Locale.Text("Do you want to quit?"); break;
			case ConfirmPopupType.NeedToLoginToGPGS: message.text = Locale.Text("The Google Play account login is required."); break;
			case ConfirmPopupType.Purchased: message.text = string.Format(Locale.Text("You have purchased the {0} jewels."), SingletonMono<UIAPManager>.Instance.purchasedAmount); break;
			case ConfirmPopupType.PurchasedBuff: message.text = Locale.Text("The item purchase was successfully."); break;
			default: message.text = Locale.Text("We will respond within 24 hours."); break;
		}
		SingletonMono<UIManager>.Instance.PopupAnimation(message.transform.parent.gameObject, PopupAnimationType.Open, type == ConfirmPopupType.GameExit);
	}

	public void OnClickConfirm()
	{
		if (confirmPopupEvent != null)
			confirmPopupEvent(true);
		Close();
		// 닫은 뒤에 부른다: 닫기가 전투를 재개하므로, 종료는 그 뒤에 다시 멈춘다
		if (type == ConfirmPopupType.GameExit)
			SingletonMono<GameManager>.Instance.GameQuit();
	}

	public void OnClickCancel()
	{
		if (confirmPopupEvent != null)
			confirmPopupEvent(false);
		Close();
	}

	public void Close()
	{
		SingletonMono<UIManager>.Instance.PopupAnimation(message.transform.parent.gameObject, PopupAnimationType.Close, 0f);
		if (closePopupEvent != null)
			closePopupEvent();
	}
}
