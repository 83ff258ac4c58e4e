// Stand-in for the game scene file (scene 1): the objects, components and field wiring the scripts
// look up. Each part of the game adds its objects in its own method.
using UnityEngine;

public static partial class GameScene
{
	public static void Build()
	{
		SceneBuilder.Add<Camera>("Main Camera").tag = "MainCamera";
		BuildManagers();
		BuildUI();
		BuildBattle();
		BuildPvP();
		BuildInventory();
		BuildPopups();
	}

	// 각 부분이 자기 파일에서 채운다 (GameScene.Battle.cs, GameScene.PvP.cs, GameScene.Inventory.cs, GameScene.Popups.cs)
	static partial void BuildBattle();
	static partial void BuildPvP();
	static partial void BuildInventory();
	static partial void BuildPopups();

	static void BuildManagers()
	{
		SceneBuilder.Add<GameManager>("GameManager");
		SceneBuilder.Add<BulletManager>("BulletManager").bulletContainer = SceneBuilder.Make("Battle/Bullets");
		SceneBuilder.Add<EffectManager>("EffectManager").effectContainer = SceneBuilder.Make("Battle/Effects");
		SceneBuilder.Add<CombatTextManager>("CombatTextManager");
		SceneBuilder.Add<SkillManager>("SkillManager");
		SceneBuilder.Add<DeviceManager>("DeviceManager");
		SceneBuilder.Add<UIAPManager>("UIAPManager");
		SceneBuilder.Add<AdsManager>("AdsManager");
	}

	static void BuildUI()
	{
		UIManager ui = SceneBuilder.Add<UIManager>("UI Root");
		ui.stageText = SceneBuilder.Label("UI Root/Top/Stage", "1");
		ui.animationOpenCurve = AnimationCurve.Linear(0, 0, 1, 1);
		ui.animationCloseCurve = AnimationCurve.Linear(0, 0, 1, 1);
		SceneBuilder.Make("UI Root/Popup");
	}
}
