using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 서버의 유저 한 명의 데이터 (플레이어 또는 PvP 상대)
/// </summary>
public class UserData
{
	public event LoadCompleteEventHandler loadCompleteEvent;

	// 서버 필드
	public string userID;
	public string userGID;
	public string userName;
	public string userPortrait;
	public int currentStage = 1;
	public int maxClearStage;
	public int gold;
	public int heart;
	public int jewel;
	public string heartRegenDate;
	public int slotDataNo;
	public string slotData;
	public int charDataNo;
	public string charData;
	public string skillLevelData;
	public string statLevelData;
	public int PvPDataNo;
	public string PvP3Data;
	public string PvP5Data;
	public string PvP8Data;
	public string charInventoryData;
	public string gameInventoryData;
	public int expandInventoryRow;
	public string lastLoginDate;
	public string lastPvPDate;
	public int gift;
	public bool reviewed;
	public string storeItemData;

	public int PvP3Power;
	public int PvP5Power;
	public int PvP8Power;

	public bool isAlly = true;
	public bool loadComplete = false;

	public SlotData[] characterSlot = new SlotData[Global.MAX_CHARACTER_SLOT];
	public List<CharacterData> characterDataList = new List<CharacterData>();
	public List<StoreItem> storeItemList = new List<StoreItem>();
	// 인벤토리 칸들, 빈 칸은 ItemID.None
	public List<ItemInfo> inventoryList = new List<ItemInfo>();

	public void LoadFromServer()
	{
		SingletonMono<WWWManager>.Instance.LoadGameData();
	}

	public void SetData()
	{
		loadComplete = true;
		if (loadCompleteEvent != null)
			loadCompleteEvent();
	}

	public void Update(float deltaTime)
	{
	}

	public int GetRestartStage()
	{
		return currentStage;
	}

	public bool IsClearedNewMaxStage(int stage)
	{
		return false;
	}

	public void SetCurrentStage(int stage)
	{
		currentStage = stage;
	}

	public void SaveToServer()
	{
	}

	public void ForceSaveToServer()
	{
	}

	public void SetNeedToSave()
	{
	}

	public void SetPvPWin(PvPType pvpType, bool win)
	{
	}

	public void IncreaseAsset(AssetType at, int amount, AssetGainReason reason)
	{
	}

	public void ConsumeAsset(AssetType at, int amount)
	{
	}

	public bool IsConsumeableAsset(AssetType at, int amount)
	{
		return GetAsset(at) >= amount;
	}

	public int GetAsset(AssetType at)
	{
		return 0;
	}

	public int GetInventorySlotCount()
	{
		return (Global.INVENTORY_BASE_ROW + expandInventoryRow) * Global.INVENTORY_COLUMN;
	}

	/// <summary>
	/// 같은 아이템에 쌓을 수 있으면 쌓고, 아니면 빈 칸에 넣는다. 넣을 곳이 없으면 false
	/// </summary>
	public bool AddItem(ItemInfo item)
	{
		if (item.canStack)
		{
			ItemInfo same = inventoryList.Find(i => i.itemID == item.itemID && i.CanIncreaseItem(item.count));
			if (same != null)
			{
				same.count += item.count;
				SetNeedToSave();
				return true;
			}
		}

		int empty = inventoryList.FindIndex(i => i.itemID == ItemID.None);
		if (empty < 0)
			return false;

		inventoryList[empty] = item;
		SetNeedToSave();
		return true;
	}

	public void AddStoreItemBuff(StoreItemType type)
	{
	}
}
