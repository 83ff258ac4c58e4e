/// <summary>
/// 캐릭터가 배운 스킬 하나의 레벨과 쿨타임
/// </summary>
public class SkillDataInfo
{
	public SkillType skillType;
	public int level;
	public string readyTime;

	public bool CanUseSkill()
	{
		return false;
	}

	public void UseSkill()
	{
	}

	public Skill GetSkill()
	{
		return SkillManager.GetSkill(skillType);
	}
}
