using UnityEngine;

/// <summary>
/// 확인, 취소 팝업
/// </summary>
public class ConfirmPopup : SingletonMono<ConfirmPopup>
{
	public static event ClosePopupEventHandler closePopupEvent;
	public static event ConfirmPopupEventHandler confirmPopupEvent;

	public void OnClickConfirm()
	{
		if (confirmPopupEvent != null)
			confirmPopupEvent(true);
		Close();
	}

	public void OnClickCancel()
	{
		if (confirmPopupEvent != null)
			confirmPopupEvent(false);
		Close();
	}

	public void Close()
	{
		if (closePopupEvent != null)
			closePopupEvent();
	}
}
