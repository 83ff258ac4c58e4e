using UnityEngine;

/// <summary>
/// 캐릭터가 배운 스킬 하나의 레벨과 쿨타임
/// </summary>
public class SkillDataInfo
{
	public SkillType skillType;
	public int level;
	// 쿨타임이 끝난 시각 (Util.Now)
	public string readyTime;
	// 쿨타임을 향해 쌓인 시간
	public float sumCoolTime;
	bool ready;

	// 스킬의 쿨타임, 배치된 유닛이 있으면 그 유닛의 쿨타임 비율을 곱한다
	float GetCoolTime(Unit unit)
	{
		return SkillManager.GetSkill(skillType).coolTime * (unit != null ? unit.coolTimeRate : 1f);
	}

	// 배운 스킬(레벨 1 이상)만 쿨타임이 돈다
	public void Update(float deltaTime, Unit unit)
	{
		if (level == 0 || ready)
			return;
		sumCoolTime += deltaTime;
		if (sumCoolTime >= GetCoolTime(unit))
		{
			ready = true;
			readyTime = Util.Now();
		}
	}

	public bool CanUseSkill()
	{
		return ready;
	}

	// 사용하면 쿨타임이 처음부터 다시 돈다
	public void UseSkill()
	{
		ready = false;
		sumCoolTime = 0;
	}

	// 남은 쿨타임을 반으로
	public void SetCooltimeHalf(Unit unit)
	{
		if (!ready)
			sumCoolTime += (GetCoolTime(unit) - sumCoolTime) / 2;
	}

	// 레벨에 따른 피해 계수: 공격력 x (레벨 + 1), 범위 안의 다른 대상은 그 절반
	public Skill GetSkill()
	{
		Skill skill = SkillManager.GetSkill(skillType);
		skill.targetDamage = level + 1;
		skill.inRangeTargetDamage = (level + 1) / 2;
		return skill;
	}
}
