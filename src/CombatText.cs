using UnityEngine;

/// <summary>
/// 데미지, 힐, 치명타, 회피 텍스트
/// </summary>
public class CombatText : MonoBehaviour
{
	public int index;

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
