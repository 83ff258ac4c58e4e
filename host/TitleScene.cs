// Stand-in for the title scene file (scene 0): the objects and wiring StartManager looks up, and the
// system popup (closed: its container is inactive).
using UnityEngine;

public static class TitleScene
{
	public static void Build()
	{
		SceneBuilder.Add<Camera>("Main Camera").tag = "MainCamera";
		StartManager start = SceneBuilder.Add<StartManager>("StartManager");
		start.loading = SceneBuilder.Make("UI Root/Loading");
		start.progress = SceneBuilder.Add<UIProgressBar>("UI Root/Loading/Progress");
		start.loadingLabel = SceneBuilder.Label("UI Root/Loading/Label", "");

		SceneBuilder.Add<PopupSystem>("UI Root/Popup/PopupSystem");
		SceneBuilder.Label("UI Root/Popup/PopupSystem/Popup/Text");
		foreach (string button in new[] { "Retry", "Download", "Close" })
			SceneBuilder.Label("UI Root/Popup/PopupSystem/Popup/" + button + "/Label");
		SceneBuilder.Inactive("UI Root/Popup/PopupSystem");
	}
}
