/*
 * Floats a text label above a unit. Show creates the object under the CombatTextManager and
 * registers it there. Update raises it one unit a second and, after LIFE_TIME, unregisters and
 * destroys it. Unregistering before destroying keeps the manager's list free of dead entries.
 */
using UnityEngine;

/// <summary>
/// 데미지, 힐, 치명타, 회피 텍스트 (위로 떠오르다 사라진다)
/// </summary>
public class CombatText : MonoBehaviour
{
	const float LIFE_TIME = 1f;
	public int index;
	float time;

	// 유닛 위에 글자를 띄운다
	public static void Show(Unit unit, string text)
	{
		CombatTextManager manager = SingletonMono<CombatTextManager>.Instance;
		GameObject go = Util.CreateGameObject(GamePrefabType.CombatText, "CombatText");
		go.transform.parent = manager.transform;
		// Starts half a unit above the unit. After that, localPosition is relative to the
		// manager's transform.
		go.transform.position = unit.transform.position + Vector3.up * 0.5f;
		go.AddComponent<UILabel>().text = text;
		manager.AddCombatText(go.AddComponent<CombatText>());
	}

	void Update()
	{
		float dt = GameManager.GetDeltaTime();
		transform.localPosition += Vector3.up * dt;
		if ((time += dt) >= LIFE_TIME)
		{
			SingletonMono<CombatTextManager>.Instance.RemoveCombatText(this);
			Destroy(gameObject);
		}
	}

	public Vector2 GetCurPos()
	{
		return transform.position;
	}

	public Vector2 GetCurLocalPos()
	{
		return transform.localPosition;
	}

	public void SetCurPos(Vector2 pos)
	{
		transform.localPosition = pos;
	}
}
