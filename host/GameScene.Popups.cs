// Stand-in for the game scene file (scene 1), popups part: the menu popup, the contact form and the
// confirm popup (closed: their containers are inactive), and the Japanese font of UIManager.
using UnityEngine;

public static partial class GameScene
{
	static partial void BuildPopups()
	{
		SceneBuilder.Add<UIManager>("UI Root").jpnFont = SceneBuilder.Add<UIFont>("UI Root/Fonts/Japanese");

		Util.SetLayer(SceneBuilder.Make("UI Root/Popup/PopupMenu/Popup").transform.parent, LayerType.Popup);
		SceneBuilder.Inactive("UI Root/Popup/PopupMenu");

		const string p = "UI Root/Popup/PopupContact/Popup/";
		PopupContact contact = SceneBuilder.Add<PopupContact>("UI Root/Popup/PopupContact");
		contact.kindTitle = SceneBuilder.Label(p + "KindTitle");
		contact.emailTitle = SceneBuilder.Label(p + "EMailTitle", "E-Mail:");
		contact.contentTitle = SceneBuilder.Label(p + "ContentTitle");
		contact.popupList = SceneBuilder.Add<UIPopupList>(p + "Kind");
		contact.popupSprite = SceneBuilder.Add<UISprite>(p + "Kind");
		contact.kind = SceneBuilder.Label(p + "Kind/Label");
		contact.kindLabel = SceneBuilder.Label(p + "Kind/Arrow");
		contact.emailInput = SceneBuilder.Add<UIInput>(p + "EMail");
		contact.emailInput.label = contact.email = SceneBuilder.Label(p + "EMail/Label");
		contact.contentInput = SceneBuilder.Add<UIInput>(p + "Content");
		contact.contentInput.label = contact.content = SceneBuilder.Label(p + "Content/Label");
		contact.send = SceneBuilder.Label(p + "Send/Label");
		SceneBuilder.Inactive("UI Root/Popup/PopupContact");

		// 꺼진 채로 만든다: 스크립트의 Awake는 처음 열릴 때 (씬 파일처럼 필드가 채워진 뒤)
		const string c = "UI Root/Popup/PopupConfirm/Popup/";
		SceneBuilder.Inactive("UI Root/Popup/PopupConfirm");
		SceneBuilder.Add<ConfirmPopup>("UI Root/Popup/PopupConfirm").message = SceneBuilder.Label(c + "Message");
		SceneBuilder.Label(c + "Confirm/Label", "Confirm");
		SceneBuilder.Label(c + "Cancel/Label", "Cancel");
	}
}
