/*
 * Holds one server user row, the player or a PvP opponent, as public fields that keep several
 * values as JSON strings. SetData parses those strings into character, slot, PvP, inventory and
 * store-buff collections, and ToStrings writes the collections back into the strings before every
 * save. Changes to assets, inventory or max stage only mark the data dirty, while stage,
 * PvP-record and gift changes save at once through ForceSaveToServer. Update takes game time and
 * ticks skill cooldowns; for the player only, it also handles store buffs, heart regeneration and
 * the periodic save of dirty data. All network calls go through WWWManager.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 서버의 유저 한 명의 데이터 (플레이어 또는 PvP 상대)
/// </summary>
public class UserData
{
	/// <summary>
	/// Raised at the end of SetData, after loadComplete is set and any gift is handled.
	/// </summary>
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

	/// <summary>
	/// False for a PvP opponent: Update then skips buffs, hearts and saving, and SetData skips the
	/// gift.
	/// </summary>
	public bool isAlly = true;
	public bool loadComplete = false;

	public SlotData[] characterSlot = new SlotData[Global.MAX_CHARACTER_SLOT];
	public List<CharacterData> characterDataList = new List<CharacterData>();
	public List<StoreItem> storeItemList = new List<StoreItem>();
	// 인벤토리 칸들, 빈 칸은 ItemID.None
	public List<ItemInfo> inventoryList = new List<ItemInfo>();
	// PvP 종류(PvPType 순서)마다의 팀 (PvP3Data, PvP5Data, PvP8Data)
	public List<UnitID>[] pvpTeam = { new List<UnitID>(), new List<UnitID>(), new List<UnitID>() };
	// PvP 종류마다의 승, 패 (PvP*Data의 끝에 [승, 패]로 붙는다)
	public int[] pvpWin = new int[3], pvpLose = new int[3];

	// 저장할 변경이 있으면 SAVE_INTERVAL 초(게임 시간)마다 저장
	const float SAVE_INTERVAL = 30f;
	bool needToSave;
	/// <summary>
	/// Keeps growing even while nothing is dirty, so a change marked after a long idle period is
	/// saved on the very next Update.
	/// </summary>
	float sumSaveTime;

	public void LoadFromServer()
	{
		SingletonMono<WWWManager>.Instance.LoadGameData();
	}

	#region server strings
	// 서버 행의 문자열들 (JSON, 빈 문자열은 새 유저):
	// slotData ["Duran","Klein","Kaishu","NONE",..] 슬롯마다 UnitID, charData {"Duran":0,..} 보유 캐릭터와 보너스 전투력,
	// skillLevelData {"Duran":[1,0,0,0]} skillList 순서의 레벨, statLevelData {"Duran":[0,..]} StatType 순서의 강화 레벨,
	// charInventoryData {"Duran":[["Sword1",1]]} 장착 아이템, gameInventoryData [["Wood1",5],..] 빈 칸 없이 인벤토리,
	// 아이템은 [ItemID, GetCount()], PvP3Data/PvP5Data/PvP8Data ["Duran",..,[승,패]] PvP 팀과 전적,
	// storeItemData [{"No":1,"ItemBuffType":"3","FinishDate":".."}] 또는 "null"
	public void SetData()
	{
		// Each string that is empty or "null" parses to null, which every step below treats as a
		// new user.
		JsonData slots = Parse(slotData), owned = Parse(charData), skills = Parse(skillLevelData);
		JsonData stats = Parse(statLevelData), equips = Parse(charInventoryData), items = Parse(gameInventoryData);

		characterDataList.Clear();
		// Builds a CharacterData for every id from 1 up, whether owned or not, so
		// characterDataList always holds the full roster.
		for (int id = 1; id <= Global.MAX_CHARACTER_DATA; id++)
		{
			CharacterData data = CharacterData.Create((UnitID)id);
			string key = data.unitID.ToString();
			// 새 유저는 클래스마다 첫 캐릭터 (Duran, Klein, Kaishu)를 가진다
			data.purchased = owned == null ? id <= 3 : owned.ContainsKey(key);
			// The value stored under an owned character's key is its bonus attack power.
			if (owned != null && data.purchased)
				data.bonusAttackPower = (int)owned[key];
			bool saved = skills != null && skills.ContainsKey(key);
			for (int i = 0; i < data.skillList.Count; i++)
				data.skillList[i].level = saved && i < skills[key].Count ? (int)skills[key][i] : (i == 0 ? 1 : 0);
			// Copies only as many upgrade levels as both the saved array and UpgradeLevel hold;
			// anything not saved keeps Create's values.
			for (int i = 0; stats != null && stats.ContainsKey(key) && i < stats[key].Count && i < data.UpgradeLevel.Length; i++)
				data.UpgradeLevel[i] = (int)stats[key][i];
			if (equips != null && equips.ContainsKey(key))
				foreach (ItemInfo item in Items(equips[key]))
					data.itemInfo[(int)item.equipmentType] = item;
			characterDataList.Add(data);
		}

		for (int i = 0; i < characterSlot.Length; i++)
		{
			// A new user gets UnitIDs 1, 2 and 3 in the first three slots and NONE elsewhere;
			// saved slots past the array's end are also NONE.
			UnitID id = slots == null ? (i < 3 ? (UnitID)(i + 1) : UnitID.NONE) : (i < slots.Count ? IDs(slots)[i] : UnitID.NONE);
			characterSlot[i] = new SlotData { allocatedUnitID = id };
		}

		string[] pvpData = { PvP3Data, PvP5Data, PvP8Data };
		for (int t = 0; t < pvpData.Length; t++)
		{
			JsonData d = Parse(pvpData[t]);
			pvpTeam[t] = IDs(d);
			// The record is the last element only if it is an array. For example,
			// ["Duran","Klein",[3,1]] gives team Duran, Klein (IDs skips the array), 3 wins and 1
			// loss.
			JsonData record = d != null && d.Count > 0 && d[d.Count - 1].IsArray ? d[d.Count - 1] : null;
			pvpWin[t] = record == null ? 0 : (int)record[0];
			pvpLose[t] = record == null ? 0 : (int)record[1];
		}
		// Runs after slots and characters are rebuilt, since power is read from both.
		UpdatePvPPower();

		// The saved inventory has no empty entries, so it is padded with new ItemInfo entries up
		// to the slot count. For example, five saved items with twenty slots add fifteen.
		inventoryList = Items(items);
		while (inventoryList.Count < GetInventorySlotCount())
			inventoryList.Add(new ItemInfo());

		storeItemList.Clear();
		JsonData store = Parse(storeItemData);
		for (int i = 0; store != null && i < store.Count; i++)
			storeItemList.Add(new StoreItem {
				itemNo = (int)store[i]["No"],
				itemBuffType = (StoreItemType)Enum.Parse(typeof(StoreItemType), store[i]["ItemBuffType"].ToString()),
				finishDate = store[i]["FinishDate"].ToString() });

		loadComplete = true;

		// 서버가 준 선물은 보석으로 한 번 지급하고 서버에서 소모시킨 뒤 바로 저장
		if (isAlly && gift > 0)
		{
			IncreaseAsset(AssetType.Jewel, gift, AssetGainReason.Gift);
			SingletonMono<WWWManager>.Instance.SendConsumeGift();
			gift = 0;
			ForceSaveToServer();
		}

		if (loadCompleteEvent != null)
			loadCompleteEvent();
	}

	static JsonData Parse(string s)
	{
		// Both an empty string and the literal "null" count as no data.
		return string.IsNullOrEmpty(s) || s == "null" ? null : JsonMapper.ToObject(s);
	}

	static List<UnitID> IDs(JsonData array)
	{
		List<UnitID> ids = new List<UnitID>();
		for (int i = 0; array != null && i < array.Count; i++)
			if (array[i].IsString)
				ids.Add((UnitID)Enum.Parse(typeof(UnitID), (string)array[i]));
		return ids;
	}

	static List<ItemInfo> Items(JsonData array)
	{
		List<ItemInfo> items = new List<ItemInfo>();
		for (int i = 0; array != null && i < array.Count; i++)
		{
			// Each entry is [ItemID name, count]. Ids that ItemData cannot supply are dropped.
			ItemInfo item = Singleton<ItemData>.Instance.GetItem((ItemID)Enum.Parse(typeof(ItemID), (string)array[i][0]));
			if (item == null)
				continue;
			item.SetCount((int)array[i][1]);
			items.Add(item);
		}
		return items;
	}

	static List<object> ItemsJson(IEnumerable<ItemInfo> items)
	{
		List<object> list = new List<object>();
		foreach (ItemInfo item in items)
			if (item != null && item.itemID != ItemID.None)
				list.Add(new object[] { item.itemID.ToString(), item.GetCount() });
		return list;
	}

	static string IDsJson(IEnumerable<UnitID> ids)
	{
		List<string> names = new List<string>();
		foreach (UnitID id in ids)
			names.Add(id.ToString());
		return JsonMapper.ToJson(names);
	}

	// 저장할 문자열을 만든다 (보유 캐릭터의 것만)
	void ToStrings()
	{
		Dictionary<string, int> owned = new Dictionary<string, int>();
		Dictionary<string, int[]> skills = new Dictionary<string, int[]>(), stats = new Dictionary<string, int[]>();
		Dictionary<string, List<object>> equips = new Dictionary<string, List<object>>();
		foreach (CharacterData data in characterDataList)
		{
			// Only purchased characters are written. An unpurchased character gets Create's
			// defaults and default skill levels on the next load.
			if (!data.purchased)
				continue;
			string key = data.unitID.ToString();
			owned[key] = data.bonusAttackPower;
			skills[key] = data.skillList.ConvertAll(s => s.level).ToArray();
			stats[key] = data.UpgradeLevel;
			List<object> items = ItemsJson(data.itemInfo);
			// A character with nothing equipped gets no key, and SetData then leaves its itemInfo
			// as created.
			if (items.Count > 0)
				equips[key] = items;
		}
		slotData = IDsJson(Array.ConvertAll(characterSlot, s => s == null ? UnitID.NONE : s.allocatedUnitID));
		charData = JsonMapper.ToJson(owned);
		skillLevelData = JsonMapper.ToJson(skills);
		statLevelData = JsonMapper.ToJson(stats);
		charInventoryData = JsonMapper.ToJson(equips);
		gameInventoryData = JsonMapper.ToJson(ItemsJson(inventoryList));
		PvP3Data = PvPJson(PvPType.PVP3);
		PvP5Data = PvPJson(PvPType.PVP5);
		PvP8Data = PvPJson(PvPType.PVP8);
		UpdatePvPPower();
	}

	string PvPJson(PvPType t)
	{
		List<object> list = pvpTeam[(int)t].ConvertAll(id => (object)id.ToString());
		// Appends [wins, losses] as the last element, the shape SetData reads back.
		list.Add(new[] { pvpWin[(int)t], pvpLose[(int)t] });
		return JsonMapper.ToJson(list);
	}

	// PvP 전투력: 슬롯 앞쪽 GetMaxPvPUnitCount명의 공격력 + 체력 (강화와 장비의 스탯 공식)
	void UpdatePvPPower()
	{
		int[] power = new int[3];
		for (int t = 0; t < power.Length; t++)
		{
			int n = Singleton<DataManager>.Instance.GetMaxPvPUnitCount((PvPType)t);
			foreach (SlotData slot in characterSlot)
			{
				CharacterData data = slot == null ? null : characterDataList.Find(c => c.unitID == slot.allocatedUnitID);
				// n is decremented only when data is found, thanks to the && short-circuit. So
				// slots with no matching CharacterData do not use up the count, and only the first
				// n matched slots add power.
				if (data != null && n-- > 0)
					power[t] += DataManager.GetStatValue(StatType.Attack, data) + DataManager.GetStatValue(StatType.Vitility, data);
			}
		}
		PvP3Power = power[0];
		PvP5Power = power[1];
		PvP8Power = power[2];
	}
	#endregion

	/// <summary>
	/// Called with game time, so the save interval and buff timing here follow the game clock.
	/// </summary>
	public void Update(float deltaTime)
	{
		foreach (CharacterData data in characterDataList)
			data.UpdateSkillCooltime(deltaTime);
		// PvP 상대의 데이터는 저장하지 않고 버프도 쓰지 않는다
		if (!isAlly)
			return;
		UpdateStoreItemBuff(deltaTime);
		UpdateHeart();
		// Timing starts from the last save, so a change is sent once SAVE_INTERVAL has passed
		// since that save.
		sumSaveTime += deltaTime;
		if (needToSave && sumSaveTime >= SAVE_INTERVAL)
			ForceSaveToServer();
	}

	// 하트는 HEART_REGEN_TIME초마다 하나씩 최대 개수까지 돌아온다 (게임을 끈 동안도).
	// heartRegenDate는 마지막 하트가 돌아온 시각, 가득 찬 동안은 지금
	void UpdateHeart()
	{
		int max = Singleton<DataManager>.Instance.GetMaxHeartCount();
		float sec = Util.GetDiffSec(heartRegenDate);
		// Whole regen periods since heartRegenDate, capped by the hearts still missing. A full or
		// overfull heart count gives zero or less, so nothing is added.
		int count = Mathf.Min(max - heart, (int)(sec / Global.HEART_REGEN_TIME));
		if (count > 0)
		{
			heart += count;
			SetNeedToSave();
			SingletonMono<UIManager>.Instance.UpdateAssetText();
		}
		// Gives the partial period back as an earlier date. For example, 2.5 periods elapsed with
		// 3 hearts missing adds 2 and sets the date half a period before now. A date that cannot
		// be parsed, or one in the future, reads as zero seconds and resets the date to now.
		if (heart >= max || sec <= 0)
			heartRegenDate = Util.Now();
		else if (count > 0)
			heartRegenDate = Util.Now(count * Global.HEART_REGEN_TIME - sec);
	}

	public int GetRestartStage()
	{
		// Never below stage 1, even if the stored stage is 0.
		return Mathf.Max(1, currentStage);
	}

	public bool IsClearedNewMaxStage(int stage)
	{
		if (stage <= maxClearStage)
			return false;
		// Raises the record only for a strictly higher stage, and saves it with the next periodic
		// save.
		maxClearStage = stage;
		SetNeedToSave();
		return true;
	}

	public void SetCurrentStage(int stage)
	{
		currentStage = stage;
		ForceSaveToServer();
	}

	// 지금 저장한다: GameManager.GameQuit은 종료 전에 서버에 닿아야 하므로 변경 표시와 상관없이 보낸다
	public void SaveToServer()
	{
		ForceSaveToServer();
	}

	/// <summary>
	/// Clears the dirty flag and timer first. ToStrings must run before sending, because the server
	/// fields are only the JSON strings it rebuilds.
	/// </summary>
	public void ForceSaveToServer()
	{
		needToSave = false;
		sumSaveTime = 0;
		ToStrings();
		SingletonMono<WWWManager>.Instance.SaveGameData();
	}

	public void SetNeedToSave()
	{
		needToSave = true;
	}

	public void SetPvPWin(PvPType pvpType, bool win)
	{
		if (win)
			pvpWin[(int)pvpType]++;
		else
			pvpLose[(int)pvpType]++;
		// The PvP date is stamped and sent with the record in the same save.
		lastPvPDate = Util.Now();
		ForceSaveToServer();
	}

	// 자산 변경은 모두 서버에 로그를 남긴다 (소모는 음수, AssetGainReason.Consume)
	public void IncreaseAsset(AssetType at, int amount, AssetGainReason reason)
	{
		int before = GetAsset(at);
		// No bounds are applied, so a negative amount lowers the asset. The log gets the signed
		// amount and the value before the change.
		SetAsset(at, before + amount);
		SingletonMono<WWWManager>.Instance.SendAssetLog(at, amount, reason, before);
		SetNeedToSave();
	}

	public void ConsumeAsset(AssetType at, int amount)
	{
		int before = GetAsset(at);
		// Subtracts without a balance check; IsConsumeableAsset gives that check.
		SetAsset(at, before - amount);
		SingletonMono<WWWManager>.Instance.SendAssetLog(at, -amount, AssetGainReason.Consume, before);
		SetNeedToSave();
	}

	void SetAsset(AssetType at, int value)
	{
		// Any type other than Gold or Jewel is written to heart; GetAsset reads the same way.
		if (at == AssetType.Gold)
			gold = value;
		else if (at == AssetType.Jewel)
			jewel = value;
		else
			heart = value;
	}

	public bool IsConsumeableAsset(AssetType at, int amount)
	{
		return GetAsset(at) >= amount;
	}

	public int GetAsset(AssetType at)
	{
		return at == AssetType.Gold ? gold : at == AssetType.Jewel ? jewel : heart;
	}

	public int GetInventorySlotCount()
	{
		// Rows times columns: every extra row adds INVENTORY_COLUMN slots.
		return (Global.INVENTORY_BASE_ROW + expandInventoryRow) * Global.INVENTORY_COLUMN;
	}

	/// <summary>
	/// 같은 아이템에 쌓을 수 있으면 쌓고, 아니면 빈 칸에 넣는다. 넣을 곳이 없으면 false
	/// </summary>
	public bool AddItem(ItemInfo item)
	{
		if (item.canStack)
		{
			// Stacks onto the first item with the same id whose CanIncreaseItem accepts the added
			// count. Otherwise the item takes the first empty slot as it is.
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

	// 같은 종류(자동 재시작 / 게임 속도)의 버프가 있으면 끝 시각을 늘리고, 없으면 서버에 새로 추가한다
	public void AddStoreItemBuff(StoreItemType type)
	{
		// Types from GameSpeedUp2Hour on are speed buffs, and the rest are auto-restart buffs. The
		// position modulo 3 picks 2, 6 or 12 hours, so position 4 gives 6 hours.
		bool speed = type >= StoreItemType.GameSpeedUp2Hour;
		int hours = new[] { 2, 6, 12 }[(int)type % 3];
		// 남은 시간 (없으면 0) + hours 뒤, Util.Now 형식
		string FinishDate(string date) => Util.Now(Mathf.Max(0f, -Util.GetDiffSec(date)) + hours * 3600);

		// Matches any buff in the same group, so each group has at most one entry, and the new
		// type's hours extend it.
		StoreItem item = storeItemList.Find(i => (i.itemBuffType >= StoreItemType.GameSpeedUp2Hour) == speed);
		if (item != null)
		{
			item.finishDate = FinishDate(item.finishDate);
			SingletonMono<WWWManager>.Instance.UpdateStoreItem(item);
			return;
		}
		item = new StoreItem { itemBuffType = type, finishDate = FinishDate(null) };
		storeItemList.Add(item);
		SingletonMono<WWWManager>.Instance.AddStoreItem(item);
	}

	// 끝난 버프는 서버에서 지운다. 게임 속도 버프 동안 속도 2 (끝나면 1), 자동 재시작 버프 동안 자동 재시작을 켜 둔다
	void UpdateStoreItemBuff(float deltaTime)
	{
		// Iterates over a copy because expired items are removed from the list inside the loop.
		foreach (StoreItem item in storeItemList.ToArray())
		{
			// Active while the finish date is in the future. An unparseable date reads as zero
			// seconds and is treated as expired.
			bool active = Util.GetDiffSec(item.finishDate) < 0;
			if (!active)
			{
				storeItemList.Remove(item);
				SingletonMono<WWWManager>.Instance.DeleteStoreItem(item);
			}
			if (item.itemBuffType >= StoreItemType.GameSpeedUp2Hour)
				SingletonMono<GameManager>.Instance.gameSpeed = active ? 2f : 1f;
			else if (active && !Singleton<DataManager>.Instance.IsAutoRestart())
				Singleton<DataManager>.Instance.SetAutoRestart();
		}
	}
}
