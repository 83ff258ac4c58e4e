// Stand-in for the game scene file (scene 1), battle part: the asset labels, the clear bonus, the event
// and game-over popups, the unit container, and the hit/buff effect prefabs (they remove themselves).
using UnityEngine;

public static partial class GameScene
{
	static partial void BuildBattle()
	{
		UIManager ui = SceneBuilder.Add<UIManager>("UI Root");
		ui.goldText = SceneBuilder.Label("UI Root/Top/Gold");
		ui.jewelText = SceneBuilder.Label("UI Root/Top/Jewel");
		ui.heartText = SceneBuilder.Label("UI Root/Top/Heart");
		ui.clearBonusText = SceneBuilder.Label("UI Root/ClearBonus");
		ui.clearBonusText.gameObject.SetActive(false);

		ui.eventPopup = SceneBuilder.Label("UI Root/Popup/PopupEvent/Popup/Text").transform.parent.gameObject;
		SceneBuilder.Inactive("UI Root/Popup/PopupEvent");

		string popup = "UI Root/Popup/PopupGameOver/Popup/";
		foreach (string label in new[] { "Title", "Message", "Count", "Restart/Label", "Revive/Label" })
			SceneBuilder.Label(popup + label);
		SceneBuilder.Add<UIButton>(popup + "Restart");
		SceneBuilder.Add<UIButton>(popup + "Revive");
		ui.gameOverPopup = SceneBuilder.Make(popup);
		SceneBuilder.Inactive("UI Root/Popup/PopupGameOver");

		SceneBuilder.Add<UnitManager>("UnitManager").unitContainer = SceneBuilder.Make("Battle/Units").transform;

		foreach (string effect in new[] { "Hit", "DieEffect", "Buff", "Debuff" })
		{
			string name = effect;
			Resources.RegisterPrefab("Effect/" + name, () => new GameObject(name).AddComponent<EffectPrefab>().gameObject);
		}
	}

	// 이펙트 프리팹의 파티클: 1초 뒤 사라진다
	class EffectPrefab : MonoBehaviour
	{
		void Start()
		{
			Destroy(gameObject, 1f);
		}
	}
}
