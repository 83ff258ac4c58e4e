using Xunit;

public class StatRuleTests
{
	static CharacterData Warrior()
	{
		return new CharacterData { unitID = UnitID.Duran, unitClass = UnitClass.Melee, unitType = UnitType.Tanker };
	}

	[Fact]
	public void EquippedItemAddsItsStatByQualityAndLevel()
	{
		CharacterData data = Warrior();
		int bare = DataManager.GetStatValue(StatType.Attack, data);

		ItemInfo sword = Singleton<ItemData>.Instance.GetItem(ItemID.Sword1);
		Assert.True(sword.CanEquip(data));
		data.itemInfo[(int)EquipmentType.Weapon] = sword;

		// Normal quality, level 1, factor 1: 1 * 3 * 1 = 3 more attack
		Assert.Equal(bare + 3, DataManager.GetStatValue(StatType.Attack, data));
	}
}
