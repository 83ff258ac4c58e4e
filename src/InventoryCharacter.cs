using UnityEngine;

/// <summary>
/// 캐릭터 장비 팝업의 캐릭터 한 명 (장비 슬롯들)
/// </summary>
public class InventoryCharacter : MonoBehaviour
{
	public UILabel nameLabel;
	// EquipmentType 인덱스의 장비 칸, 자식 "Selected"(고른 아이템이 갈 칸)와 "Suitable"(인벤토리에 맞는 장비가 있음)
	public UISprite[] slots;

	CharacterData characterData;

	public void SetCharacterData(CharacterData data)
	{
		characterData = data;
		nameLabel.text = Locale.Text(data.unitID.ToString());
		for (int i = 1; i < slots.Length; i++)
			slots[i].spriteName = data.itemInfo[i] != null ? data.itemInfo[i].sprite : null;
	}

	public CharacterData GetCharacterData()
	{
		return characterData;
	}

	// 인벤토리에 이 캐릭터가 장착할 수 있는 장비가 있는 칸들
	public void SetSuitableItems()
	{
		for (int i = 1; i < slots.Length; i++)
			Mark(i, "Suitable", Singleton<DataManager>.Instance.userData.inventoryList.Exists(item => IsFor(item, i)));
	}

	public void SetUnselectItems()
	{
		for (int i = 1; i < slots.Length; i++)
			Mark(i, "Selected", false);
	}

	// 인벤토리에서 고른 아이템이 장착될 칸
	public void SelectSuitableItem(ItemInfo item)
	{
		if (item != null && IsFor(item, (int)item.equipmentType))
			Mark((int)item.equipmentType, "Selected", true);
	}

	bool IsFor(ItemInfo item, int equipmentType)
	{
		return item.itemID != ItemID.None && (int)item.equipmentType == equipmentType && item.CanEquip(characterData);
	}

	void Mark(int equipmentType, string child, bool on)
	{
		slots[equipmentType].transform.Find(child).gameObject.SetActive(on);
	}
}
