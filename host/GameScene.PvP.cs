// Stand-in for the game scene file (scene 1), PvP part: the PvP menu (an item with a search button for
// 3:3, 5:5 and 8:8, and a message line), the two portraits and the opponent's name, the daily quest
// object, and the closed PvP result container (Back, Popup3/Title).
using UnityEngine;
using UnityEngine.UI;

public static partial class GameScene
{
	static partial void BuildPvP()
	{
		UIManager ui = SceneBuilder.Add<UIManager>("UI Root");
		UILabel message = SceneBuilder.Label("UI Root/PvP/Message");
		PvPType[] types = { PvPType.PVP3, PvPType.PVP5, PvPType.PVP8 };
		ui.pvpItems = new PvPMenuItem[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			PvPMenuItem item = ui.pvpItems[i] = SceneBuilder.Add<PvPMenuItem>("UI Root/PvP/" + types[i]);
			item.pvpType = types[i];
			item.message = message;
			item.button = SceneBuilder.Add<UIButton>("UI Root/PvP/" + types[i] + "/Search");
			item.buttonLabel = SceneBuilder.Label("UI Root/PvP/" + types[i] + "/Search/Label", "Search");
		}
		ui.portraitAlly = SceneBuilder.Add<Image>("UI Root/PvP/PortraitAlly");
		ui.portraitOpponent = SceneBuilder.Add<Image>("UI Root/PvP/PortraitOpponent");
		ui.opponentName = SceneBuilder.Label("UI Root/PvP/OpponentName");
		ui.dailyQuest = SceneBuilder.Label("UI Root/DailyQuest", "Daily Quest").gameObject;

		SceneBuilder.Make("UI Root/PvPResult/Back").SetActive(false);
		SceneBuilder.Add<tk2dTextMesh>("UI Root/PvPResult/Popup3/Title");
		SceneBuilder.Make("UI Root/PvPResult/Popup3").SetActive(false);
		ui.pvpContainer = SceneBuilder.Inactive("UI Root/PvPResult");
	}
}
