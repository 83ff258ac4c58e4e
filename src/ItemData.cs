/*
 * Defines items and the fixed item catalog for a game. ItemInfo holds one item's definition along
 * with its level and count. On each call it derives upgrade chance and cost, gold or jewel gains,
 * essence yield, tooltip text and equip rules from itemQuality and level. ItemData builds every
 * template once in its constructor and hands out copies through Clone, so callers work on copies
 * rather than on catalog entries. Equipment and other non-stacking items reuse level as their
 * quantity, and several accessors branch on this.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holds one item's definition plus its per-instance level and count. Upgrade cost, chance, yields
/// and stat values are not stored; they are computed on demand from itemQuality and level.
/// </summary>
public class ItemInfo
{
    public ItemID		    	itemID;							// ID
	public bool			    	isOpen = false;					// 활성화 여부
    public string         	    name;						    // 이름
    public string 		    	tooltip;						// 설명
    public string 				sprite;							// 스프라이트
    public bool					canStack;						// 중첩 가능한가
    public ItemQuality			itemQuality;					// 등급
    public ItemType				itemType;						// 유형
    public EquipmentType		equipmentType;					// 장비 유형
    public WeaponType			weaponType;						// 무기 유형
	public ItemClass			itemClass;						// 무게	
    /// <summary>
    /// Equipment stores its quantity here as well: SetCount, GetCount and GetLevel read or write
    /// level instead of count when itemType is Equipment.
    /// </summary>
    public int			    	level = 1;						// 레벨
    public int				    count = 1;						// 갯수
	public int					dropLevel = 1;					// 드롭 레벨

	/// <summary>
	/// Stays 1 unless set, and only the material entries in ItemData raise it to 999. For example,
	/// a crate at count 1 fails CanIncreaseItem for any positive amount.
	/// </summary>
	public int					maxStackCount = 1;				// 최대 중첩 수
	/// <summary>
	/// Upper bound on level, checked by CanUpgrade and, for non-stacking items, by IsMaxCount.
	/// </summary>
	public int					maxUpgradeLevel = 5;				// 최대 강화 레벨

	/// <summary>
	/// Each entry adds one line to the equipment tooltip built by GetTooltip.
	/// </summary>
	public List<StatAddInfo>	statAddList = new List<StatAddInfo>();
	/// <summary>
	/// Returned by GetNeedMaterialItemID. The catalog's weapons, shield, trinket and ring override
	/// it, while the armor pieces keep this default.
	/// </summary>
	public ItemID				upgradeNeedMaterial = ItemID.Linen1;	// 강화에 필요한 메테리얼

	public ItemInfo Clone()
	{
		ItemInfo		clone = new ItemInfo();
		// MemberwiseClone makes a shallow copy: value fields are independent, but the clone and
		// its source share the same statAddList, so AddStat on one shows up on the other.
		clone = (ItemInfo)(this.MemberwiseClone());
		return clone;
	}

	public void SetCount(int count)
	{
		// Equipment routes the value into level, so SetCount(3) on a sword sets level 3; every
		// other type sets count.
		if (itemType == ItemType.Equipment)
			level = count;
		else
			this.count = count;
	}
    public string GetItemName()
    {
        return Locale.Text(name);
    }   
    
    public bool CanIncreaseItem(int amount)
    {
        // Equipment never merges. Other items merge only if the sum stays within maxStackCount:
        // count 998 plus 1 gives 999 and passes, while plus 2 fails.
        if(itemType != ItemType.Equipment)
        {
            if (count + amount <= maxStackCount)
                return true;
        }
        return false;
    }
    // 획득할 부산물
    public AssetType GetGainAssetType()
    {
        // With int arguments, Random.Range excludes the upper bound, so this draws 0 to 4 and
        // returns Jewel about one time in five, Gold otherwise.
        if(UnityEngine.Random.Range(0, 5) == 0)
            return AssetType.Jewel;
        return AssetType.Gold;        
    }

	public float GetBaseUpgradeSuccessPercentage()
	{
		// Base chance falls with level: level 1 gives 1 - 0.2 = 0.8 and level 4 gives 0.5. It
		// reaches 0 at level 9 and goes negative above that.
		float success =  1.0f - (level + 1) * 0.1f;

		// Normal quality keeps the base. A Rare item at level 1 gives 0.8 * 0.8 = 0.64, which is
		// returned as 64.
		switch (itemQuality)
		{
			case ItemQuality.Rare:
				success *= 0.8f;
				break;

				case ItemQuality.Epic:
				success *= 0.5f;
				break;

				case ItemQuality.Legend:
				success *= 0.2f;
				break;
		}

		return success * 100.0f;
	}

	// 필요한 마법의 정수 갯수
	public int		GetNeedEssenceCount()
	{
		// Scales with the current level: Normal needs level essences, Rare three times that, Epic
		// four and Legend five. An Epic item at level 2 needs 8.
		int		needCount = level;

		switch (itemQuality)
		{
			case ItemQuality.Rare:
				needCount *= 3;
				break;

			case ItemQuality.Epic:
				needCount *= 4;
				break;

			case ItemQuality.Legend:
				needCount *= 5;
				break;

            default:
                break;
        }

		return needCount;
	}

	// 필요한 원하는 아이템 종류
	public int		GetNeedMeterialCount()
	{
		// Depends on quality only, not on level: 1 for Normal up to 4 for Legend.
		int		needCount = 1;

		switch (itemQuality)
		{
			case ItemQuality.Rare:
				needCount = 2;
				break;

			case ItemQuality.Epic:
				needCount = 3;
				break;

			case ItemQuality.Legend:
				needCount = 4;
				break;

            default:
                break;
        }

		return needCount;
	}

    public int GetGainAmount(AssetType assetType)
    {
        // The defaults are the Normal range, and each quality case replaces both bounds.
        int min = 1;
        int max = 5;

        switch (itemQuality)
        {
            case ItemQuality.Rare:
                min = 10;
                max = 20;
                break;

            case ItemQuality.Epic:
                min = 20;
                max = 50;
                break;

            case ItemQuality.Legend:
                min = 100;
                max = 200;
                break;

            default:
                break;
        }

        // Jewel amounts come straight from the range with the top value excluded, so a Rare item
        // gives 10 to 19.
        if (assetType == AssetType.Jewel)
            return UnityEngine.Random.Range(min, max);

        // Gold multiplies both bounds by DataManager.goldPerJewel, converting the jewel range at
        // that rate; the top value is again excluded.
        return UnityEngine.Random.Range(min * DataManager.goldPerJewel, max * DataManager.goldPerJewel);
    }

	// 정수 획득 개수
	public int			GetExtractCount()
	{
		// Fixed by quality alone, from 1 for Normal to 20 for Legend.
		int		extractCount = 1;

		switch(itemQuality)
		{
			case ItemQuality.Rare:
				extractCount = 3;
				break;

			case ItemQuality.Epic:
				extractCount = 10;
				break;

			case ItemQuality.Legend:
				extractCount = 20;
				break;

            default:
                break;
		}

		return extractCount;
	}

	/// <summary>
	/// With increaseLevel, the tooltip previews the stats one level higher by calling the level + 1
	/// overloads.
	/// </summary>
	public string GetTooltip(bool increaseLevel = false)
	{
        // Consumables show their own localized tooltip. Materials and any other non-equipment type
        // fall through to the shared fixed text at the end.
        if(itemType == ItemType.Consumeable)
        {
            return Locale.Text(tooltip);
        }
        else if (itemType == ItemType.Equipment)
        {
            string str = string.Empty;

            // One line per stat entry, in the order the stats were added, concatenated with no
            // separator.
            for(int i = 0; i < statAddList.Count; i++)
            {
                // Percentage stats use a multiplier of 1 and show one decimal. A Rare item at
                // level 2 with factor 0.5 gives 2 * 5 * 0.5 = 5.0, shown as +5.0%.
                if(statAddList[i].increaseType == IncreaseType.Percentage)
                {
                    if (increaseLevel)
                        str += string.Format("{0}: +{1:F1}%", Locale.Text(statAddList[i].statType.ToString()), GetFactorValue(statAddList[i].statFactor, increaseLevel));
                    else
                        str += string.Format("{0}: +{1:F1}%", Locale.Text(statAddList[i].statType.ToString()), GetFactorValue(statAddList[i].statFactor));
                }
                else
                {
                    // Flat stats pass statValue as the multiplier and round to an int. The Normal
                    // Light Robe (factor 0.5, statValue 10) at level 1 gives 1 * 3 * 0.5 * 10 =
                    // 15, or 30 with increaseLevel.
                    if (increaseLevel)
                        str += string.Format("{0}: +{1}", Locale.Text(statAddList[i].statType.ToString()), GetFactorIntValue(statAddList[i].statFactor, increaseLevel, statAddList[i].statValue));
                    else
                        str += string.Format("{0}: +{1}", Locale.Text(statAddList[i].statType.ToString()), GetFactorIntValue(statAddList[i].statFactor, statAddList[i].statValue));
                }
            }
            return str;
        }
        return Locale.Text("Items upgrading material.");
	}


    public string GetCountText()
    {
        if(itemType == ItemType.Equipment)
        {
            // Equipment shows its level with the localized lv suffix; every other type shows count
            // with ea.
            return string.Format("{0} {1}", level, Locale.Text("lv"));
        }
        else return string.Format("{0} {1}", count, Locale.Text("ea"));
    }

    public ItemID GetNeedStoneItemID()
    {
        // Constant for every item, as is the essence ID below; only the material ID varies per
        // item.
        return ItemID.Gem;
    }

    public ItemID GetNeedEssenceItemID()
    {
        return ItemID.Essence1;
    }

    // 필요한 원하는 아이템 종류
    public ItemID		GetNeedMaterialItemID()
    {
        return upgradeNeedMaterial;
    }

	/// <summary>
	/// Keyed on itemType, unlike GetItemCount, which is keyed on canStack. The crates are neither
	/// equipment nor stackable, so here they return count while GetItemCount returns level.
	/// </summary>
	public int GetCount()
	{
		if (itemType == ItemType.Equipment)
			return level;

		return count;
	}

	/// <summary>
	/// Same branch as GetCount, so for non-equipment this returns count, not level.
	/// </summary>
	public int GetLevel()
	{
		if (itemType == ItemType.Equipment)
			return level;

		return count;
	}
	
	public int Consume(int amount)
	{
		// When the request exceeds what is held, this empties the stack and returns the shortfall:
		// count 3 with amount 5 leaves 0 and returns 2. Otherwise it returns 0.
		if(count < amount)
		{
			int remain = amount - count;
			count = 0 ;
			return remain;
		}
		count -= amount;
		return 0;
	}
	
	/// <summary>
	/// Stat value at the current level: level times a quality multiplier (3 Normal, 5 Rare, 7 Epic,
	/// 10 Legend) times factor times value.
	/// </summary>
	public float GetFactorValue(float factor, int value = 1)
	{
		float	levelFactor = 3.0f;

		switch (itemQuality)
		{
			case ItemQuality.Rare:
				levelFactor = 5.0f;
				break;

				case ItemQuality.Epic:
				levelFactor = 7.0f;
				break;

				case ItemQuality.Legend:
				levelFactor = 10.0f;
				break;

            default:
                break;
        }

		return level * levelFactor * factor * value;
	}
	
	/// <summary>
	/// The bool only selects this overload; the result always uses level + 1, whatever the flag's
	/// value.
	/// </summary>
	public float GetFactorValue(float factor, bool increaseLevel, int value = 1)
	{
		float	levelFactor = 3.0f;

		switch (itemQuality)
		{
			case ItemQuality.Rare:
				levelFactor = 5.0f;
				break;

				case ItemQuality.Epic:
				levelFactor = 7.0f;
				break;

				case ItemQuality.Legend:
				levelFactor = 10.0f;
				break;


            default:
                break;
		}

		return (level + 1) * levelFactor * factor * value;
	}
	
	public int GetFactorIntValue(float factor, int value)
	{
		// Mathf.RoundToInt sends halves to the nearest even integer, so 2.5 becomes 2 and 3.5
		// becomes 4.
		return Mathf.RoundToInt(GetFactorValue(factor, value));
	}
	
	public int GetFactorIntValue(float factor, bool increaseLevel, int value)
	{
		return Mathf.RoundToInt(GetFactorValue(factor, increaseLevel, value));
	}

	// 강화한다.
	public void				DoUpgrade()
    {
		// Raises level only while it is below maxUpgradeLevel. It does not roll
		// GetBaseUpgradeSuccessPercentage or take any materials itself.
		if (CanUpgrade())
			level++;

		// Marks user data for saving even when the level did not change.
		DataManager.Instance.userData.SetNeedToSave();
    }

	public bool			CanUpgrade()
	{
		// With the default cap of 5, level 4 can still upgrade to 5, but level 5 cannot.
		if (level >= maxUpgradeLevel)
			return false;

		return true;
	}

	public int				GetItemCount()
	{
		// Keyed on canStack: stackable items are counted by count, all others by level.
		if (canStack == true)
			return count;

		return level;
	}

	public void				IncreaseItemCount()
	{
		// No cap check here; callers stay within limits by checking IsMaxCount or CanIncreaseItem
		// first.
		if (canStack == true)
			count++;
		else
			level++;
	}


	public bool			IsMaxCount(int addCount = 0)
	{
		if (canStack == true)
		{
			// Uses >=, so this reports max as soon as the total would reach the cap. Count 998
			// with addCount 1 gives 999 and returns true, yet CanIncreaseItem(1) still allows that
			// increase.
			if (count + addCount >= maxStackCount)
				return true;
			
			return false;
		}

		// Non-stacking items compare level, which doubles as their count, against maxUpgradeLevel.
		if (level + addCount >= maxUpgradeLevel)
			return true;

		return false;
	}

	public void AddStat(StatAddInfo info)
	{
		statAddList.Add(info);
	}

	public bool				CanEquip(CharacterData data)
	{
		// Non-equipment can never be equipped.
		if (itemType != ItemType.Equipment)
			return false;

		// Shields go only to the Tanker unit type.
		if (equipmentType == EquipmentType.Shield)
		{
			if (data.unitType == UnitType.Tanker)
				return true;

			return false;
		}
		else if (equipmentType == EquipmentType.Weapon)	
		{
			// Weapons follow unit class: Melee takes swords, Range takes bows, and every other
			// class takes staves.
			if (data.unitClass == UnitClass.Melee)
			{
				if (weaponType == WeaponType.Sword)
					return true;

				return false;
			}
			else if (data.unitClass == UnitClass.Range)
			{
				if (weaponType == WeaponType.Bow)
					return true;

				return false;
			}
			else
			{
				if (weaponType == WeaponType.Staff)
					return true;

				return false;
			}
		}
		else if (equipmentType == EquipmentType.Chest ||
				equipmentType == EquipmentType.Leg ||
				equipmentType == EquipmentType.Helmet ||
				equipmentType == EquipmentType.Foot ||
				equipmentType == EquipmentType.Belt ||
				equipmentType == EquipmentType.Glove)
		{
			// Melee classes wear any armor piece; other classes wear only Light ones. The Heavy
			// boot, armor and helmet in the catalog are therefore melee-only.
			if (data.unitClass == UnitClass.Melee)
				return true;
			else if (itemClass == ItemClass.Light)
				return true;

			return false;
		}

		// Any other equipment type, such as the trinket and the ring, fits every character.
		return true;
	}
}

/// <summary>
/// Singleton catalog of item templates, built once in the constructor. Callers receive clones, so
/// changing a returned item's value fields leaves the template intact.
/// </summary>
public class ItemData : Singleton<ItemData>
{
    List<ItemInfo>			itemList = new List<ItemInfo>();

    public ItemData()
    {
		// Build order fixes list order: equipment, then consumables, then materials. GetItem
		// returns the first match in that order.
		AddEquipmentItem();

		AddConsumeableItem();

        AddMaterialItem();
    }

#region 아이템 가져오기
    public ItemInfo GetRandomItem()
    {
        // Picks uniformly across every entry, materials and crates included, and returns a copy.
        return itemList[UnityEngine.Random.Range(0, itemList.Count)].Clone();
    }
    
    public ItemInfo GetItem(ItemID itemID)
    {
        // Linear scan that returns a copy of the first entry with this ID, or null if none
        // matches.
        for(int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].itemID == itemID)
                return itemList[i].Clone();
        }
        return null;
    }
#endregion


    public List<ItemInfo>	GetMagicExtractedItem(int extractedCount)
    {   
        List<ItemInfo>	extractedList = new List<ItemInfo>();

        // Each essence is a separate copy with count 1 rather than one merged stack. A zero or
        // negative count yields an empty list.
        for (int i = 0; i < extractedCount; i++)
            extractedList.Add(GetItem(ItemID.Essence1));

        return extractedList;
    }

    /// <summary>
    /// Adds the equipment templates. Every one starts at level 1 and count 1 and does not stack.
    /// </summary>
    public void AddEquipmentItem()
    {
		ItemInfo	item;

        // 신발
		item = new ItemInfo();
		item.itemID = ItemID.LightShoes1;
		item.name = "Light Shoes";
		item.sprite = "Warrior Shoes_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Foot;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Evade, statFactor = 0.5f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightShoes2;
		item.name = "Light Shoes";
		item.sprite = "Warrior Shoes_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Foot;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Evade, statFactor = 0.5f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightBoot1;
		item.name = "Light Boot";
		item.sprite = "Light Boot_4";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Foot;
		item.weaponType = WeaponType.None;
		// Marked Heavy, so CanEquip limits this piece to melee classes.
		item.itemClass = ItemClass.Heavy;
		item.AddStat(new StatAddInfo { statType = StatType.Evade, statFactor = 1f });
		itemList.Add(item);

        // 갑옷
		item = new ItemInfo();
		item.itemID = ItemID.LightRobe1;
		item.name = "Light Robe";
		item.sprite = "Warrior Robe_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Chest;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		// Chest pieces set increaseType Add and a statValue, which GetTooltip uses as the
		// multiplier for their flat defence.
		item.AddStat(new StatAddInfo { statType = StatType.Defence, increaseType = IncreaseType.Add, statFactor = 0.5f, statValue = 10 });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightRobe2;
		item.name = "Light Robe";
		item.sprite = "Warrior Robe_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Chest;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, increaseType = IncreaseType.Add, statFactor = 0.5f, statValue = 10 });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightArmor1;
		item.name = "Light Armor";
		item.sprite = "Light Armor_4";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Chest;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Heavy;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, increaseType = IncreaseType.Add, statFactor = 1f, statValue = 20 });
		itemList.Add(item);

        // 바지
		item = new ItemInfo();
		item.itemID = ItemID.LightPants1;
		item.name = "Light Pants";
		item.sprite = "Warrior Pants_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Leg;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Vitility, statFactor = 1f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightPants2;
		item.name = "Light Pants";
		item.sprite = "Warrior Pants_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Leg;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		// The Rare pants grant Defence, while the Normal pair grants Vitility.
		item.AddStat(new StatAddInfo { statType = StatType.Defence, statFactor = 1f });
		itemList.Add(item);

        // 투구
		item = new ItemInfo();
		item.itemID = ItemID.LightHat1;
		item.name = "Light Hat";
		item.sprite = "Warrior Hat_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Helmet;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, statFactor = 0.5f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightHat2;
		item.name = "Light Hat";
		item.sprite = "Warrior Hat_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Helmet;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, statFactor = 0.5f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightHelmet1;
		item.name = "Light Helmet";
		item.sprite = "Light Helm_4";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Helmet;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Heavy;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, statFactor = 1f });
		itemList.Add(item);

        // 장갑
		item = new ItemInfo();
		item.itemID = ItemID.LightGlove1;
		item.name = "Light Glove";
		item.sprite = "Warrior Glove_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Glove;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Haste, statFactor = 0.2f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightGlove2;
		item.name = "Light Glove";
		item.sprite = "Warrior Glove_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Glove;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Haste, statFactor = 0.2f });
		itemList.Add(item);

        // 벨트
		item = new ItemInfo();
		item.itemID = ItemID.LightBelt1;
		item.name = "Light Belt";
		item.sprite = "Warrior Belt_1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Belt;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Regen, statFactor = 1f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.LightBelt2;
		item.name = "Light Belt";
		item.sprite = "Warrior Belt_2";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Belt;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.Light;
		item.AddStat(new StatAddInfo { statType = StatType.Regen, statFactor = 1f });
		itemList.Add(item);

        // 장신구
		item = new ItemInfo();
		item.itemID = ItemID.Trinket1;
		item.name = "Noble Seal";
		item.sprite = "Ornament_00";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Trinket;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		// The trinket, ring, weapons and shield name their upgrade material; the armor pieces
		// above keep the default Linen1.
		item.upgradeNeedMaterial = ItemID.Ore1;
		item.AddStat(new StatAddInfo { statType = StatType.Cooltime, statFactor = 0.2f });
		itemList.Add(item);


		item = new ItemInfo();
		item.itemID = ItemID.RubyRing1;
		item.name = "Ruby Ring";
		item.sprite = "Ruby Ring_00";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Ring;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		item.upgradeNeedMaterial = ItemID.Ore1;
		item.AddStat(new StatAddInfo { statType = StatType.Critical, statFactor = 0.2f });
		itemList.Add(item);

        // 무기
		item = new ItemInfo();
		item.itemID = ItemID.Sword1;
		item.name = "Long Sword";
		item.sprite = "Sword1";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Weapon;
		item.weaponType = WeaponType.Sword;
		item.itemClass = ItemClass.None;
		item.upgradeNeedMaterial = ItemID.Ore1;
		item.AddStat(new StatAddInfo { statType = StatType.Attack, statFactor = 1f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Wand1;
		item.name = "Wooden Wand";
		item.sprite = "Wand1_4";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Weapon;
		item.weaponType = WeaponType.Staff;
		item.itemClass = ItemClass.None;
		item.upgradeNeedMaterial = ItemID.Wood1;
		item.AddStat(new StatAddInfo { statType = StatType.SpellPower, statFactor = 1f });
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Bow1;
		item.name = "Wooden Bow";
		item.sprite = "crossbow_64";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Weapon;
		item.weaponType = WeaponType.Bow;
		item.itemClass = ItemClass.None;
		item.upgradeNeedMaterial = ItemID.Wood1;
		item.AddStat(new StatAddInfo { statType = StatType.Attack, statFactor = 1f });
		itemList.Add(item);

        // 방패
		item = new ItemInfo();
		item.itemID = ItemID.Sheld1;
		item.name = "Wooden Shield";
		item.sprite = "Shield2_4";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Equipment;
		item.equipmentType = EquipmentType.Shield;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		item.upgradeNeedMaterial = ItemID.Wood1;
		item.AddStat(new StatAddInfo { statType = StatType.Defence, statFactor = 1f });
		itemList.Add(item);

	}

	/// <summary>
	/// Materials are the only stacking entries, each capped at 999. Their tooltip is the shared
	/// fixed text in GetTooltip.
	/// </summary>
	public void AddMaterialItem()
	{
		ItemInfo	item;

		// 재료 아이템
		item = new ItemInfo();
		item.itemID = ItemID.Wood1;
		item.name = "Wood";
		item.sprite = "Wood_00";
		item.level = 1;
		item.count = 1;
		item.canStack = true;
		item.maxStackCount = 999;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Material;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Linen1;
		item.name = "Linen";
		item.sprite = "Linen_03";
		item.level = 1;
		item.count = 1;
		item.canStack = true;
		item.maxStackCount = 999;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Material;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Ore1;
		item.name = "Bronze Ore";
		item.sprite = "0021_ore_64";
		item.level = 1;
		item.count = 1;
		item.canStack = true;
		item.maxStackCount = 999;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Material;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Essence1;
		item.name = "Essence";
		item.sprite = "Essence_00";
		item.level = 1;
		item.count = 1;
		item.canStack = true;
		item.maxStackCount = 999;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Material;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.Gem;
		item.name = "Gem";
		item.sprite = "gem_64";
		item.level = 1;
		item.count = 1;
		item.canStack = true;
		item.maxStackCount = 999;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Material;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);
	}

    // 소모품 아이템
    public void AddConsumeableItem()
    {
		ItemInfo	item;

		item = new ItemInfo();
		item.itemID = ItemID.Crate1;
		item.name = "Wooden Create";
		item.sprite = "0025_crate_64";
		item.tooltip = "It contains the treasure.";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		item.itemQuality = ItemQuality.Normal;
		item.itemType = ItemType.Consumeable;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);

		item = new ItemInfo();
		item.itemID = ItemID.MetalCrate1;
		item.name = "Metal Create";
		item.sprite = "Metal Case_01";
		item.tooltip = "It contains the treasure.";
		item.level = 1;
		item.count = 1;
		item.canStack = false;
		// A Rare crate, so gains and extract counts for it come from the Rare branches.
		item.itemQuality = ItemQuality.Rare;
		item.itemType = ItemType.Consumeable;
		item.equipmentType = EquipmentType.None;
		item.weaponType = WeaponType.None;
		item.itemClass = ItemClass.None;
		itemList.Add(item);
	}
}
