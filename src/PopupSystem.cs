using UnityEngine;

/// <summary>
/// 시스템 팝업 (접속 에러, 서버 점검, 버전 업데이트)
/// </summary>
public class PopupSystem : SingletonMono<PopupSystem>
{
	public static event ClosePopupEventHandler closePopupEvent;

	public void Show(SystemPopupType pt, string description)
	{
	}

	public void Close()
	{
		if (closePopupEvent != null)
			closePopupEvent();
	}
}
