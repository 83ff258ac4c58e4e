using UnityEngine;

/// <summary>
/// 인벤토리 (아이템 슬롯들과 메뉴 버튼)
/// </summary>
public class Inventory : SingletonMono<Inventory>
{
	public InventoryItemSlot selectedSlot;

	public void SetSuitableItems()
	{
	}

	public void SetSelectSlot(InventoryItemSlot slot)
	{
		selectedSlot = slot;
	}

	public void UpdateMenuButton(InventoryItemSlot slot, ItemInfo item)
	{
	}

	public void SetButtonsDisable()
	{
	}

	public void ResetButtons()
	{
	}

	public void SetItemUpgrade()
	{
	}
}
