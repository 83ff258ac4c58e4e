using System.Linq;
using UnityEngine;

/// <summary>
/// 시스템 팝업 (접속 에러, 서버 점검, 버전 업데이트). 타이틀 씬의 "UI Root/Popup/PopupSystem"에 있고 닫히면 비활성,
/// 자식은 Popup/Text와 버튼 Popup/Retry, Popup/Download, Popup/Close (각각 Label)
/// </summary>
public class PopupSystem : SingletonMono<PopupSystem>
{
	public static event ClosePopupEventHandler closePopupEvent;

	public void Show(SystemPopupType pt, string description)
	{
		string text = null;
		if (pt == SystemPopupType.ConnectError)
			text = "Connect to server failed. Try to connect again.";
		else if (pt == SystemPopupType.HaveToDownload)
			text = "You have to download the latest version.";
		else if (pt == SystemPopupType.ShallYouDownload)
			text = "The latest version available.";
		else if (pt == SystemPopupType.Change)
			text = Locale.dict.Keys.First(k => k.StartsWith("It is changed into")); // 변경 안내, Locale의 그 키

		gameObject.SetActive(true);
		transform.Find("Popup").gameObject.SetActive(true);
		transform.Find("Popup/Text").GetComponent<UILabel>().text = text == null ? description : Locale.Text(text);
		bool retry = pt == SystemPopupType.ConnectError || pt == SystemPopupType.ServerDown;
		SetButton("Retry", retry, Locale.Text("Try to connect"));
		SetButton("Download", !retry, Locale.Text(pt == SystemPopupType.HaveToDownload ? "Download Now" : "Download"));
		// 선택 업데이트와 변경만 넘어갈 수 있다
		SetButton("Close", pt == SystemPopupType.ShallYouDownload || pt == SystemPopupType.Change, "Close");
	}

	void SetButton(string name, bool show, string label)
	{
		Transform button = transform.Find("Popup/" + name);
		button.gameObject.SetActive(show);
		button.Find("Label").GetComponent<UILabel>().text = label;
	}

	// 다시 접속: 타이틀 씬을 다시 열면 StartManager가 서버 정보부터 다시 확인한다
	public void Retry()
	{
		Application.LoadLevel(0);
	}

	public void Download()
	{
		Application.OpenURL(Global.CHANGE_URL);
	}

	public void Close()
	{
		gameObject.SetActive(false);
		if (closePopupEvent != null)
			closePopupEvent();
	}
}
