using UnityEngine;

/// <summary>
/// 캐릭터 장비 팝업의 캐릭터 한 명 (장비 슬롯들)
/// </summary>
public class InventoryCharacter : MonoBehaviour
{
	CharacterData characterData;

	public void SetCharacterData(CharacterData data)
	{
		characterData = data;
	}

	public CharacterData GetCharacterData()
	{
		return characterData;
	}

	public void SetSuitableItems()
	{
	}

	public void SetUnselectItems()
	{
	}

	public void SelectSuitableItem(ItemInfo item)
	{
	}
}
