using System.Collections.Generic;

/// <summary>
/// 보유한 캐릭터 한 명의 데이터 (강화 레벨, 스킬, 장착 아이템)
/// </summary>
public class CharacterData
{
	public UnitID unitID;
	public UnitClass unitClass;
	public UnitType unitType;
	public bool purchased;
	public int bonusAttackPower;
	public int[] UpgradeLevel = new int[Global.MAX_STAT_DATA];
	public List<SkillDataInfo> skillList = new List<SkillDataInfo>();
	// 장착 아이템, EquipmentType 인덱스
	public ItemInfo[] itemInfo = new ItemInfo[System.Enum.GetValues(typeof(EquipmentType)).Length];
	public Unit allocatedUnit;

	public List<SkillDataInfo> GetReservedCastingSkillList()
	{
		return skillList;
	}

	public void ResetSkillCooltime()
	{
	}

	public void SetSkillCooltimeHalf()
	{
	}

	public SkillDataInfo GetSkillDataInfo(SkillType skillType)
	{
		return skillList.Find(s => s.skillType == skillType);
	}
}
