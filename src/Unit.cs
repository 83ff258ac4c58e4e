using UnityEngine;

/// <summary>
/// 전장의 유닛 하나
/// </summary>
public class Unit : MonoBehaviour
{
	public UnitID unitID;
	public UnitTeam unitTeam;
	public int hp;
	public int maxHp;
	public int hpRegen;
	public float attackSpeed = 3f;
	public float coolTimeRate = 1f;
	public float evadeRate = 1f;
	public float sumTimeAttack;

	int attack;
	int defence;
	float criticalRate = 1f;

	public void SetAttack(int value) { attack = value; }
	public void SetDefence(int value) { defence = value; }
	public void SetCriticalRate(float value) { criticalRate = value; }

	public void SetMaxHP(int value)
	{
		maxHp = value;
		hp = value;
	}

	public void UpdateMaxHP(int value)
	{
		maxHp = value;
	}

	public int GetAttack(bool applyBuff)
	{
		return attack;
	}

	public int GetDefence(bool applyBuff)
	{
		return defence;
	}

	public void SetBuff(FactorValueType factorValueType, float time, int value)
	{
	}
}
