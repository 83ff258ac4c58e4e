using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 인벤토리 (아이템 슬롯들과 메뉴 버튼)
/// </summary>
public class Inventory : SingletonMono<Inventory>
{
	public InventoryItemSlot selectedSlot;
	// 메뉴 버튼들과 알림 글
	public GameObject btnEquip, btnUpgrade, btnExtract, btnDelete, btnOpen;
	public UILabel message;

	List<InventoryItemSlot> slots = new List<InventoryItemSlot>();

	static UserData User { get { return Singleton<DataManager>.Instance.userData; } }

	/// <summary>
	/// 게임 씬 시작: 칸마다 슬롯 하나 (확장한 줄만큼 늘어난다), PopupCharacter.Init 뒤에
	/// </summary>
	public void Init()
	{
		for (int i = slots.Count; i < User.GetInventorySlotCount(); i++)
		{
			InventoryItemSlot slot = Util.CreateGameObject(GamePrefabType.UI, "InventoryItemSlot").GetComponent<InventoryItemSlot>();
			slot.name = "ItemSlot" + i;
			slot.transform.SetParent(transform, false);
			slot.slotIndex = i;
			slot.SetItem(User.inventoryList[i]);
			slots.Add(slot);
		}
		string[] texts = { "Equip", "Upgrade Item", "Extract Magic", "Delete", "Open" };
		GameObject[] buttons = { btnEquip, btnUpgrade, btnExtract, btnDelete, btnOpen };
		for (int i = 0; i < buttons.Length; i++)
			buttons[i].GetComponentInChildren<UILabel>().text = Locale.Text(texts[i]);
		ResetButtons();
	}

	/// <summary>
	/// 아이템을 넣는다 (쌓을 수 있으면 쌓고 아니면 빈 칸), 자리가 없으면 알리고 false
	/// </summary>
	public bool AddItem(ItemInfo item)
	{
		bool added = User.AddItem(item);
		if (!added)
			message.text = Locale.Text("Inventory is full.\r\nYou have to make a empty item slot to your inventory.");
		SetSuitableItems();
		return added;
	}

	/// <summary>
	/// 슬롯들을 플레이어의 인벤토리에 맞추고 (빈 칸을 다시 비우면 툴팁이 닫히므로 그 칸은 둔다),
	/// 캐릭터 팝업이 열려 있으면 지금 캐릭터가 장착할 수 있는 아이템만, 닫혀 있으면 모두 적합으로 표시
	/// </summary>
	public void SetSuitableItems()
	{
		// 닫히는 중인 캐릭터 팝업 (지금 캐릭터가 이미 없다)은 바로 끈다: 그 동안의 클릭은 닫힌 뒤처럼
		if (PopupCharacter.Instance.IsOpen() && PopupCharacter.Instance.GetCurrentInventoryCharacter() == null)
			GameObject.Find("/UI Root/Popup/PopupCharacter").SetActive(false);
		for (int i = 0; i < slots.Count; i++)
			if (!slots[i].IsEmpty() || User.inventoryList[i].itemID != ItemID.None)
				slots[i].SetItem(User.inventoryList[i]);

		CharacterData data = PopupCharacter.Instance.IsOpen() ? PopupCharacter.Instance.GetCurrentCharacterData() : null;
		foreach (InventoryItemSlot slot in slots)
			slot.SetSuitable(data == null || slot.IsEmpty() || slot.GetItem().CanEquip(data));
	}

	public void SetSelectSlot(InventoryItemSlot slot)
	{
		if (selectedSlot != null)
			selectedSlot.SetSelect(false);
		selectedSlot = slot;
		if (slot != null)
			slot.SetSelect(true);
	}

	/// <summary>
	/// 아이템에 맞는 메뉴: 장비는 장착(팝업의 지금 캐릭터가 장착할 수 있을 때), 강화, 마력 추출; 상자는 열기; 모두 삭제
	/// </summary>
	public void UpdateMenuButton(InventoryItemSlot slot, ItemInfo item)
	{
		bool has = item != null && item.itemID != ItemID.None;
		bool equipment = has && item.itemType == ItemType.Equipment;
		CharacterData data = PopupCharacter.Instance.GetCurrentCharacterData();
		btnEquip.SetActive(equipment && data != null && item.CanEquip(data));
		btnUpgrade.SetActive(equipment && item.CanUpgrade());
		btnExtract.SetActive(equipment);
		btnDelete.SetActive(has);
		btnOpen.SetActive(has && item.itemType == ItemType.Consumeable);
	}

	public void SetButtonsDisable()
	{
		foreach (GameObject button in new[] { btnEquip, btnUpgrade, btnExtract, btnDelete, btnOpen })
			button.SetActive(false);
	}

	/// <summary>
	/// 선택을 풀고 메뉴를 숨긴다; 캐릭터 팝업을 닫을 때는 팝업이 다 닫힌 뒤(0.3초) 모두 적합으로 표시
	/// </summary>
	public void ResetButtons()
	{
		SetSelectSlot(null);
		SetButtonsDisable();
		Invoke("SetSuitableItems", 0.5f);
	}

	// 강화 결과를 닫은 뒤: 재료가 빠진 칸들과 메뉴를 다시 보여준다
	public void SetItemUpgrade()
	{
		SetSuitableItems();
		if (selectedSlot != null)
			UpdateMenuButton(selectedSlot, selectedSlot.GetItem());
	}

	ItemInfo Selected()
	{
		return selectedSlot != null ? selectedSlot.GetItem() : null;
	}

	// 고른 칸을 item으로 (null이면 빈 칸)
	void Replace(ItemInfo item)
	{
		User.inventoryList[selectedSlot.slotIndex] = item ?? new ItemInfo();
	}

	// 바뀐 인벤토리를 저장하고 다시 보여준다 (고른 아이템은 없어졌으므로 그 툴팁도 닫는다)
	void Done(string text)
	{
		message.text = text;
		ItemTooltip.Instance.DisapearTooltip();
		User.SetNeedToSave();
		ResetButtons();
		SetSuitableItems();
	}

	/// <summary>
	/// 팝업의 지금 캐릭터에 장착한다, 그 자리에 있던 장비는 이 칸으로
	/// </summary>
	public void OnClickEquip()
	{
		ItemInfo item = Selected();
		CharacterData data = PopupCharacter.Instance.GetCurrentCharacterData();
		if (item == null || data == null || !item.CanEquip(data))
			return;

		Replace(data.itemInfo[(int)item.equipmentType]);
		data.itemInfo[(int)item.equipmentType] = item;
		Done(string.Empty);

		InventoryCharacter character = PopupCharacter.Instance.GetCurrentInventoryCharacter();
		character.SetCharacterData(data);
		character.SetSuitableItems();
		character.SetUnselectItems();
	}

	public void OnClickUpgrade()
	{
		if (Selected() != null)
			PopupUpgrade.Instance.Show(selectedSlot);
	}

	// 마력 추출: 아이템이 정수가 된다
	public void OnClickExtract()
	{
		ItemInfo item = Selected();
		if (item == null)
			return;

		Replace(null);
		foreach (ItemInfo essence in Singleton<ItemData>.Instance.GetMagicExtractedItem(item.GetExtractCount()))
			User.AddItem(essence);
		Done(string.Format(Locale.Text("You got the {0} essences."), item.GetExtractCount()));
	}

	// 삭제: 골드나 보석을 얻는다
	public void OnClickDelete()
	{
		ItemInfo item = Selected();
		if (item == null)
			return;

		AssetType assetType = item.GetGainAssetType();
		int amount = item.GetGainAmount(assetType);
		Replace(null);
		Singleton<DataManager>.Instance.IncreaseAsset(assetType, amount, AssetGainReason.ItemDelete);
		Done(string.Format(Locale.Text("You got the {1} {0}."), Locale.Text(assetType.ToString()), amount));
	}

	// 상자 열기: 상자 대신 무작위 아이템
	public void OnClickOpen()
	{
		ItemInfo item = Selected();
		if (item == null || item.itemType != ItemType.Consumeable)
			return;

		ItemInfo got = Singleton<ItemData>.Instance.GetRandomItem();
		Replace(null);
		User.AddItem(got);
		Done(string.Format(Locale.Text("You got the {1} {0}."), got.GetItemName(), got.GetCount()));
	}
}
