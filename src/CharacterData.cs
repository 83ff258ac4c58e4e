using System.Collections.Generic;

/// <summary>
/// 보유한 캐릭터 한 명의 데이터 (강화 레벨, 스킬, 장착 아이템)
/// </summary>
public class CharacterData
{
	// UnitID 순서(NONE 제외)의 유닛 타입, 클래스는 Melee, Range, Mage 차례로 돈다
	static readonly UnitType[] unitTypes = {
		UnitType.Tanker, UnitType.Dealer, UnitType.Healer,			// Duran, Klein, Kaishu
		UnitType.Dealer, UnitType.Dealer, UnitType.Dealer,			// Margar, Leucine, Eascal
		UnitType.Tanker, UnitType.Dealer, UnitType.DarkMageDealer,	// Jaycle, Martin, Kai
		UnitType.Dealer, UnitType.Dealer, UnitType.Buffer,			// Crobie, Case, Terrsmith
		UnitType.Tanker, UnitType.Dealer, UnitType.Healer,			// Torenc, Barrtom, Telon
		UnitType.Dealer, UnitType.Dealer, UnitType.Dealer,			// Milen, Syuiki, Rara
		UnitType.Dealer, UnitType.Dealer };							// Liseulei, Christine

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

	// 그 유닛의 클래스, 타입과 스킬 목록 (레벨 0)
	public static CharacterData Create(UnitID unitID)
	{
		int i = (int)unitID - 1;
		CharacterData data = new CharacterData { unitID = unitID, unitClass = (UnitClass)(i % 3), unitType = unitTypes[i] };
		foreach (SkillType skillType in SkillManager.GetSkillList(data.unitClass, data.unitType))
			data.skillList.Add(new SkillDataInfo { skillType = skillType });
		return data;
	}

	public void UpdateSkillCooltime(float deltaTime)
	{
		foreach (SkillDataInfo skill in skillList)
			skill.Update(deltaTime, allocatedUnit);
	}

	public List<SkillDataInfo> GetReservedCastingSkillList()
	{
		return skillList;
	}

	public void ResetSkillCooltime()
	{
		foreach (SkillDataInfo skill in skillList)
			skill.UseSkill();
	}

	public void SetSkillCooltimeHalf()
	{
		foreach (SkillDataInfo skill in skillList)
			skill.SetCooltimeHalf(allocatedUnit);
	}

	public SkillDataInfo GetSkillDataInfo(SkillType skillType)
	{
		return skillList.Find(s => s.skillType == skillType);
	}
}
