/*
 * Central store and calculator for game data. It holds the player's UserData and an optional
 * opponent UserData, keeps option toggles in PlayerPrefs, and turns upgrade levels, item stat
 * entries and unit class into the combat stats applied to live Unit objects. Init runs first: it
 * sets the language, reads saved options, starts the player's server load and passes that load's
 * completion on through loadCompleteEvent. Most lookups find a character either from the slot
 * selected in UIManager or by a linear search of a character list by UnitID, and the isAlly flag
 * picks whose UserData is searched. Stage and PvP type tables give spawn counts, revive costs and
 * rewards.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DataManager : Singleton<DataManager> {
	// 초반 3초간 환경설정및 데이터 로드, 이 값이 false인 버전은 더이상 지원하지 않음
	public static bool loadDataFromStartScene = true;
	/// <summary>
	/// Raised by OnLoadComplete when userData reports that its load has finished; only handlers
	/// attached at that moment are called.
	/// </summary>
	public event LoadCompleteEventHandler loadCompleteEvent;

	// 플레이어 캐릭터 정보를 담는 객체
	public UserData userData = new UserData();
	// 적 캐릭터 정보를 담는 객체
	public UserData opponentUserData;
	// 유닛, 아이템 데이터가 저장되고 불러오는 서버
	public static string URL = "http://gameserver.example/minirpg4.php";
	/// <summary>
	/// When true, GetUserID returns DEVICE_ID on every device type, without the package suffix.
	/// </summary>
	public static bool test = false;
	/// <summary>
	/// Fixed ID that GetUserID returns in test mode and uses as the base ID on desktop devices.
	/// </summary>
	string DEVICE_ID = "test3";
	const int restartCount = 30;
	const int needToRestartHeart = 1;
	/// <summary>
	/// Base of the revive cost from stage 16 on, where GetNeedToReviveJewel adds 5 per stage past
	/// the first: stage 16 costs 20 + 15 * 5 = 95 jewels, while stage 15 still uses stage * 2 = 30.
	/// </summary>
	const int needToReviveJewel = 20;

	// 게임 진행에 필요한 옵션 데이터들
	bool autoRestart = true;
	/// <summary>
	/// SetAutoRestart and SetAutoRevive never leave both of these on. These defaults stay in effect
	/// until SaveToPrefab has written the SavedData marker.
	/// </summary>
	bool autoRevive = false;
	public bool soundOn = true;
	public bool musicOn = true;
	/// <summary>
	/// Replaced with Application.systemLanguage during Init, so Unknown only lasts until then.
	/// </summary>
	public static SystemLanguage language = SystemLanguage.Unknown;

	// 광고가 보이는 텀의 시간(초) 기준값
	public static int AD_SHOW_DELAY_TIME = 300;
	/// <summary>
	/// Conversion rates for GetJewelAmountByAsset: gold is divided by goldPerJewel, and any other
	/// asset is multiplied by heartPerJewel.
	/// </summary>
	public static int goldPerJewel = 10;
	public static int heartPerJewel = 100;

	/// <summary>
	/// Passes the frame delta to the player data, and to the opponent data only when one is loaded.
	/// </summary>
	public void Update(float deltaTime)
	{
		userData.Update(deltaTime);
		if(opponentUserData != null)
			opponentUserData.Update(deltaTime);
	}

	public void Init()
	{
		// Locale.Init runs here only when loadDataFromStartScene is false.
		if(!loadDataFromStartScene)
			Locale.Init();

		SetLanguage();
		GetPrefabData();
		// The load reports completion through userData.loadCompleteEvent, which OnLoadComplete
		// passes on to this class's subscribers.
		userData.LoadFromServer ();
		userData.loadCompleteEvent += OnLoadComplete;
	}

	void SetLanguage()
	{
		language = Application.systemLanguage;
	}

	void OnLoadComplete()
	{
		if(loadCompleteEvent != null)
			loadCompleteEvent();
	}

	// 환경설정 정보 저장
	public void SaveToPrefab()
	{
		// SavedData = 1 marks that the option keys exist, and GetPrefabData ignores them until
		// this marker is present. Each bool is stored as 0 or 1.
		PlayerPrefs.SetInt("SavedData", 1);
		PlayerPrefs.SetInt("AutoRestart", Convert.ToInt32(autoRestart));
		PlayerPrefs.SetInt("AutoRevive", Convert.ToInt32(autoRevive));
		PlayerPrefs.SetInt("SoundOn", Convert.ToInt32(soundOn));
		PlayerPrefs.SetInt("MusicOn", Convert.ToInt32(musicOn));
	}

	// 환경설정 정보 불러오기
	void GetPrefabData()
	{
		// The restart tooltip flag is cleared on every load, whatever the saved options are.
		PlayerPrefs.SetInt("ShowRestartTooltip", 0);
		
		// Without the marker the field defaults stay. Any nonzero stored int reads back as true.
		if( PlayerPrefs.GetInt("SavedData") == 1 ) {
			autoRestart = Convert.ToBoolean( PlayerPrefs.GetInt("AutoRestart") );
			autoRevive = Convert.ToBoolean( PlayerPrefs.GetInt("AutoRevive") );
			soundOn = Convert.ToBoolean( PlayerPrefs.GetInt("SoundOn") );
			musicOn = Convert.ToBoolean( PlayerPrefs.GetInt("MusicOn") );
		}
	}

	// 사용가능한 스킬과 쿨타임 데이터 리스트를 준비해준다
#region skill data	
	public List<SortSkill> GetUseableSkillList(Unit unit, bool isAlly = true)
	{
		// Uses the ally or the opponent character's reserved casting skills, so the unit's
		// CharacterData must exist or the call throws. Only entries with a level above 0 that pass
		// CanUseSkill are returned, each paired with Util.GetDiffSec of its readyTime. An empty
		// list means no skill is ready.
		List<SkillDataInfo> skillList = null;
		
		if(isAlly == false)
			skillList = GetOpponentCharacterData(unit.unitID).GetReservedCastingSkillList();
		else
			skillList = GetCharacterData(unit.unitID).GetReservedCastingSkillList();
		
		List<SortSkill> sortSkillList = new List<SortSkill>();
		
		for(int i = 0 ; i < skillList.Count ; i++)
		{
			// 배킹된 스킬들 중에 선택되지 않은 스킬은 제외한다
			if(skillList[i].level == 0)
				continue;
			
			// 쿨타임이 끝났으면
			if(skillList[i].CanUseSkill() == true)
			{
				SortSkill ss = new SortSkill();
				ss.skill = skillList[i].GetSkill();
				ss.elapseReadyTime = Util.GetDiffSec(skillList[i].readyTime);
				sortSkillList.Add(ss);
			}
		}
		return sortSkillList;
	}

	public void UseSkill(Unit unit, Skill skill, bool isAlly = true)
	{
		List<SkillDataInfo> skillList = null;
		
		if(isAlly == true)
			skillList = GetCharacterData(unit.unitID).GetReservedCastingSkillList();
		else
			skillList = GetOpponentCharacterData(unit.unitID).GetReservedCastingSkillList();
		
		// Only the first entry with a matching skillType is marked as used, so a later entry of
		// the same type is left untouched.
		for(int i = 0 ; i < skillList.Count ; i++)
		{
			if(skillList[i].skillType == skill.skillType) {
				skillList[i].UseSkill();
				break;
			}
		}
	}

	/// <summary>
	/// Returns null when the selected slot has no character data. Otherwise it returns the full
	/// skill list, not only the reserved casting skills.
	/// </summary>
	public List<SkillDataInfo> GetSelectedCharacterSkillList()
	{
		if(GetSelectedCharacterData() == null)
			return null;
		else
			return GetSelectedCharacterData().skillList;
	}

	
	public List<SkillDataInfo> GetSelectedCharacterReservedCastingSkillList()
	{
		if(GetSelectedCharacterData() == null)
			return null;
		
		return GetSelectedCharacterData().GetReservedCastingSkillList();
	}
#endregion	

#region unit & skill data
	/// <summary>
	/// index is a StatType position in UpgradeLevel for the character in the UI-selected slot. An
	/// empty slot (UnitID.NONE) reports 0.
	/// </summary>
	public int GetUpgradeLevel(int index)
	{
		int slotIndex = UIManager.Instance.GetSelectedCharacterButtonIndex();
		if(userData.characterSlot[slotIndex].allocatedUnitID == UnitID.NONE)
			return 0;

		return GetCharacterData(userData.characterSlot[slotIndex].allocatedUnitID).UpgradeLevel[index];
	}
	
	/// <summary>
	/// Returns the first slot that holds unitID, or -1 when no slot does.
	/// </summary>
	int GetCharacterSlotIndexByUnitID(UnitID unitID)
	{
		for(int i = 0 ; i < userData.characterSlot.Length; i++) {
			if(userData.characterSlot[i].allocatedUnitID == unitID)
				return i;
		}
		return -1;
	}
	
	public int GetUpgradeLevel(UnitID unitID, StatType ut, bool isAlly = true)
	{
		// The StatType value is used directly as the array index into UpgradeLevel.
		if(isAlly)
			return GetCharacterData(unitID).UpgradeLevel[(int)ut];
		else
			return GetOpponentCharacterData(unitID).UpgradeLevel[(int)ut];
	}

	public void IncreaseUpgradeLevel(StatType ut)
	{
		// No cost and no GetMaxValue cap are checked in this method. It increments the level and
		// then applies the stats again to the live unit through UpdateUnitData.
		GetSelectedCharacterData().UpgradeLevel[(int)ut]++;
		UpdateUnitData(GetSelectedCharacterData().allocatedUnit);
	}

	/// <summary>
	/// Links the CharacterData to the live Unit so that later calls such as IncreaseUpgradeLevel
	/// can update it. A unit without matching data is ignored.
	/// </summary>
	void SetAllocatedUnit(Unit unit, bool isAlly = true)
	{
		if(isAlly) {
			if(GetCharacterData(unit.unitID) != null)
				GetCharacterData(unit.unitID).allocatedUnit = unit;
		}
		else {
			if(GetOpponentCharacterData(unit.unitID) != null)
				GetOpponentCharacterData(unit.unitID).allocatedUnit = unit;
		}
	}
	
	public CharacterData GetCharacterData()
	{
		// Goes through the UI-selected slot's UnitID. Unlike GetSelectedCharacterData, it does not
		// check the slot for null.
		int slotIndex = UIManager.Instance.GetSelectedCharacterButtonIndex();
		return GetCharacterData(userData.characterSlot[slotIndex].allocatedUnitID);
	}

	public CharacterData GetCharacterData(int index)
	{
		if(userData.characterSlot[index] == null)
			return null;
			
		return GetCharacterData(userData.characterSlot[index].allocatedUnitID);
	}
	
	/// <summary>
	/// Linear search by UnitID in the player's list, or in the opponent's list when isAlly is
	/// false. Returns null when the unit is not found.
	/// </summary>
	public CharacterData GetCharacterData(UnitID unitID, bool isAlly = true)
	{
		if(isAlly) {
			for(int i = 0 ; i < userData.characterDataList.Count ; i++)
			{
				if(userData.characterDataList[i].unitID == unitID)
					return userData.characterDataList[i];
			}
		}
		else {
			for(int i = 0 ; i < opponentUserData.characterDataList.Count ; i++)
			{
				if(opponentUserData.characterDataList[i].unitID == unitID)
					return opponentUserData.characterDataList[i];
			}
		}
		return null;
	}
	
	public CharacterData GetOpponentCharacterData(UnitID unitID)
	{
		for(int i = 0 ; i < opponentUserData.characterDataList.Count ; i++)
		{
			if(opponentUserData.characterDataList[i].unitID == unitID)
				return opponentUserData.characterDataList[i];
		}
		return null;
	}
	
	public CharacterData GetSelectedCharacterData()
	{
		int slotIndex = UIManager.Instance.GetSelectedCharacterButtonIndex();
		
		if(userData.characterSlot[slotIndex] == null)
			return null;
		
		return GetCharacterData(userData.characterSlot[slotIndex].allocatedUnitID);
	}
	
	public List<CharacterData> GetCharacterDataList()
	{
		return userData.characterDataList;
	}
	
	/// <summary>
	/// Full setup for a unit entering battle. It resets skill cooldowns, sets max HP through
	/// SetMaxHP, applies the stats, starts sumTimeAttack and halves the cooldowns at the end.
	/// </summary>
	public void SetUnitData(Unit unit, bool isAlly = true)
	{
		SetAllocatedUnit(unit, isAlly);
		// Attack and max HP are computed with the bonus included, regen and defence without it.
		// Only one of defence, attack speed or cooldown rate is set, chosen by unitClass: Melee,
		// Range, or any other class.
		CharacterData charData = GetCharacterData(unit.unitID, isAlly);

		// 스킬 쿨타임 초기화
		charData.ResetSkillCooltime();

		// 스탯들을 적용시킨다
		// 공격력 마법력
		unit.SetAttack(GetStatValue(StatType.Attack, charData, false));
		// 최대 체력
		unit.SetMaxHP(GetStatValue(StatType.Vitility, charData, false));
		// 재생력
		unit.hpRegen = DataManager.GetStatValue(StatType.Regen, charData, true);

		// 방어력
		if(charData.unitClass == UnitClass.Melee)
			unit.SetDefence(GetStatValue(StatType.Defence, charData, true));
		// 공격 속도
		else if(charData.unitClass == UnitClass.Range)
			unit.attackSpeed = GetStatValueFloat(StatType.Haste, charData);
		// 스킬 쿨타임
		else
			unit.coolTimeRate = GetStatValueFloat(StatType.Cooltime, charData);
		
		// 크리티컬
		unit.SetCriticalRate(GetStatValueFloat(StatType.Critical, charData));
		// 회피
		unit.evadeRate = GetStatValueFloat(StatType.Evade, charData);
		
		// Sets the attack timer to half of attackSpeed. For a Range unit at haste level 0,
		// attackSpeed is about 2.9955, so this gives about 1.498. Other classes keep whatever
		// attackSpeed the unit already had.
		unit.sumTimeAttack = unit.attackSpeed / 2;
		
		// 쿨타임을 줄인다
		charData.SetSkillCooltimeHalf();
	}
	
	/// <summary>
	/// Same stat pass as SetUnitData, for a unit already in play. It calls UpdateMaxHP instead of
	/// SetMaxHP and leaves cooldowns and sumTimeAttack unchanged.
	/// </summary>
	public void UpdateUnitData(Unit unit, bool isAlly = true)
	{
		SetAllocatedUnit(unit, isAlly);
		CharacterData charData = GetCharacterData(unit.unitID, isAlly);

		// 스탯들을 적용시킨다
		// 공격력 마법력
		unit.SetAttack(GetStatValue(StatType.Attack, charData, false));
		// 최대 체력
		unit.UpdateMaxHP(GetStatValue(StatType.Vitility, charData, false));
		// 재생력
		unit.hpRegen = DataManager.GetStatValue(StatType.Regen, charData, true);

		// 방어력
		if(charData.unitClass == UnitClass.Melee)
			unit.SetDefence(GetStatValue(StatType.Defence, charData, true));
		// 공격 속도
		else if(charData.unitClass == UnitClass.Range)
			unit.attackSpeed = GetStatValueFloat(StatType.Haste, charData);
		// 스킬 쿨타임
		else
			unit.coolTimeRate = GetStatValueFloat(StatType.Cooltime, charData);
		
		// 크리티컬
		unit.SetCriticalRate(GetStatValueFloat(StatType.Critical, charData));
		// 회피
		unit.evadeRate = GetStatValueFloat(StatType.Evade, charData);
	}
#endregion

#region send to battle field count
	// 전장에 보내질 아군 캐릭터 수
	public int GetToSpawnAllyCount()
	{
		int count = 0;
		// Counts the slots from 0 to MAX_CHARACTER_SLOT - 1 that hold a unit, so characterSlot
		// must have that many non-null entries.
		for(int i = 0 ; i < Global.MAX_CHARACTER_SLOT ; i++)
		{
			if(userData.characterSlot[i].allocatedUnitID != UnitID.NONE)
				count++;
		}
		return count;
	}
	
	// 전장에 보내질 상대 캐릭터 수
	public int GetToSpawnOppenentCount()
	{
		int count = 0;
		// Same count on opponentUserData, which must be loaded.
		for(int i = 0 ; i < Global.MAX_CHARACTER_SLOT ; i++)
		{
			if(opponentUserData.characterSlot[i].allocatedUnitID != UnitID.NONE)
				count++;
		}
		return count;
	}
	
	// 전장에 보내질 코스트몬스터 수
	public int GetToSpawnEnemyCount()
	{
		// 1 ~ 9
		if(GameManager.Instance.stage < 10)
			return 2;
		// 10 ~ 19
		else if(GameManager.Instance.stage < 20)
			return 3;
		// 20 ~ 39
		else if(GameManager.Instance.stage < 40)
			return 4;
		// 40 ~ 99
		else if(GameManager.Instance.stage < 100)
			return 5;
		// 100 ~ 249
		else if(GameManager.Instance.stage < 250)
			return 6;
		// 250 ~ 499
		else if(GameManager.Instance.stage < 500)
			return 7;
		// 500 ~
		else
			return 8;
	}
#endregion
	
#region auto restart & revive
	// 자동재시작 카운트
	public static int GetRestartCount()
	{
		return restartCount;
	}
	
	// 자동재시작 설정이 되어있는지 정보를 반환
	public bool IsAutoRestart()	{
		return autoRestart;
	}
	
	// 자동부활 설정이 되어있는지 정보를 반환
	public bool IsAutoRevive()	{
		return autoRevive;
	}

	public void SetAutoRestart()
	{
		// Flips the setting and switches auto revive off if auto restart is now on. Turning it off
		// leaves both off. The change is saved at once.
		autoRestart = !autoRestart;
		if(autoRestart == true)
			autoRevive = false;

		SaveToPrefab();
	}
	
	public void SetAutoRevive()
	{
		// Mirror of SetAutoRestart with the two settings swapped.
		autoRevive = !autoRevive;
		if(autoRevive == true)
			autoRestart = false;
		
		SaveToPrefab();
	}
	
	// 전투재개하기에 필요한 힘 개수
	public static int GetNeedToRestartHeart()
	{
		return needToRestartHeart;
	}
	
	// 자동 부활에 필요한 보석개수
	public static int GetNeedToReviveJewel()
	{
		// 스테이지가 16미만인 경우 스테이지 x 2
		if(GameManager.Instance.stage - 1 < 15)
			return GameManager.Instance.stage * 2;
		else
			return needToReviveJewel + (GameManager.Instance.stage - 1) * 5;
	}
	
	// 최대 소지가능한 힘 개수
	public int GetMaxHeartCount()
	{
		return Global.MAX_HEART;
	}
#endregion
	
#region asset consume & increase
	// 자산 증가
	public void IncreaseAsset(AssetType at, int amount, AssetGainReason reason)
	{
		// Both asset wrappers change userData first and then update the asset text in the UI.
		userData.IncreaseAsset(at, amount, reason);
		UIManager.Instance.UpdateAssetText();
	}
	
	// 자산 소모
	public void ConsumeAsset(AssetType at, int amount)
	{
		// No amount check happens in this method. IsConsumeableAsset is the separate query for
		// whether the amount is available.
		userData.ConsumeAsset(at, amount);
		UIManager.Instance.UpdateAssetText();
	}
	
	// 자산 소모가 가능한 수량 확인
	public bool IsConsumeableAsset(AssetType at, int amount)
	{
		return userData.IsConsumeableAsset(at, amount);
	}
	
	// 자산 보유량 확인
	public int GetAsset(AssetType at)
	{
		return userData.GetAsset(at);
	}
#endregion

#region calc stat value
	// 아이템 장착시 변동되는 스탯은 제외된 스탯수치(강화레벨에 의하여 수치 결정), 인접 캐릭터에 의한 보너스 제외
	public static int GetLevelValue(StatType ut, int level)
	{
		// Integer stat for an upgrade level; unlisted types give 0. At level 1: Attack is 2 +
		// floor(2) = 4, Vitility ceil(30) = 30, Defence 2, Regen 3. Attack at level 2 is 2 +
		// floor(2 * 2^1.7, about 6.5) = 8.
		int returnValue = 0;

		if(ut == StatType.Attack || ut == StatType.SpellPower) {
			returnValue = (2 + Mathf.FloorToInt(2 * Mathf.Pow(level, 1.7f)));
		}
		else if(ut == StatType.Vitility) {
			returnValue = Mathf.CeilToInt(30 * Mathf.Pow(level, 1.5f));
		}
		else if(ut == StatType.Defence) {
			returnValue = Mathf.CeilToInt(2 * Mathf.Pow(level, 1.7f));
		}
		else if(ut == StatType.Regen) {
			returnValue = Mathf.FloorToInt(3 * Mathf.Pow(level, 1.4f));
		}
		
		return returnValue;
	}
	
	// 아이템 장착시 변동되는 소수점이 있는 스탯은 제외된 스탯수치(강화레벨에 의한 수치 결정)
	public static float GetLevelValueFloat(StatType ut, int level)
	{
		// Float stat for a level, which GetStatValueFloat treats as percentage points. Evade and
		// Critical give 0.1 at level 1, Haste and Cooltime give 0.15, and other types give 0.
		float returnValue = 0;
		
		if(ut == StatType.Evade) {
			returnValue = 0.1f * Mathf.Pow(level, 1.3f);
		}
		else if(ut == StatType.Critical) {
			returnValue = 0.1f * Mathf.Pow(level, 1.3f);
		}
		else if(ut == StatType.Haste) {
			returnValue = 0.15f * Mathf.Pow(level, 1.3f);
		}
		else if(ut == StatType.Cooltime) {
			returnValue = 0.15f * Mathf.Pow(level, 1.3f);
		}
		
		return returnValue;
	}
	
	public static int GetStatValue(StatType ut, CharacterData data, bool excludeBonus = true)
	{
		// The stored upgrade level is shifted by one, so level 0 is computed as level 1. A Mage's
		// Attack uses the SpellPower upgrade level instead. Tankers get bonusAttackPower * 2 on
		// Vitility, and other unit types get bonusAttackPower on Attack or SpellPower; the bonus
		// is added only when excludeBonus is false.
		int statValue = GetLevelValue(ut, data.UpgradeLevel[(int)ut] + 1);
		int bonusValue = 0;

		if(data.unitType == UnitType.Tanker) {
			if(ut == StatType.Vitility)
				bonusValue = data.bonusAttackPower * 2;
		}
		else {
			if(ut == StatType.Attack || ut == StatType.SpellPower)
				bonusValue = data.bonusAttackPower;
		}

		if(data.unitClass == UnitClass.Mage && ut == StatType.Attack)
			statValue = GetLevelValue(StatType.Attack, data.UpgradeLevel[(int)StatType.SpellPower] + 1);
		
		float additionalStat = 0;
		// Item entries either add a percentage of the base value or a flat amount; for example,
		// base 8 with a 25 percent factor adds 2. The float sum is rounded once, at the end.
		for(int i = 0 ; i < data.itemInfo.Length ; i++)
		{
			ItemInfo it = data.itemInfo[i];
			if(it == null)
				continue;
			
			for(int j = 0 ; j < it.statAddList.Count ; j++)
			{
				StatAddInfo sai = it.statAddList[j];
				// Skips an entry unless its stat equals ut, or ut is Attack and the entry is
				// SpellPower.
				if((ut == StatType.Attack && sai.statType == StatType.SpellPower) == false && sai.statType != ut)
					continue;

				if(sai.increaseType == IncreaseType.StatPercent)
					additionalStat += (statValue * it.GetFactorValue(sai.statFactor) * 0.01f);
				else
					additionalStat += it.GetFactorIntValue(sai.statFactor, sai.statValue);
			}
		}
		
		int returnValue = statValue + Mathf.RoundToInt(additionalStat);

		if(excludeBonus == false)
			returnValue += bonusValue;
		
		return returnValue;
	}
	
	public static float GetStatValueFloat(StatType ut, CharacterData data)
	{
		float statValue = GetLevelValueFloat(ut, data.UpgradeLevel[(int)ut] + 1);
		
		float addCoolPercent = 0;
		// Unlike GetStatValue, only entries for exactly ut count, and percent and flat entries are
		// both summed as percentage points.
		for(int i = 0 ; i < data.itemInfo.Length ; i++)
		{
			ItemInfo it = data.itemInfo[i];
			if(it == null)
				continue;
			
			for(int j = 0 ; j < it.statAddList.Count ; j++)
			{
				StatAddInfo sai = it.statAddList[j];
				if(sai.statType != ut)
					continue;

				if(sai.increaseType == IncreaseType.StatPercent)
					addCoolPercent += it.GetFactorValue(sai.statFactor);
				else
					addCoolPercent += it.GetFactorIntValue(sai.statFactor, sai.statValue);
			}
		}
		
		// Haste starts from a base of 3. At level 0 this gives |3 - 3 * 0.15 * 0.01| = 2.9955, and
		// 10 item points take off a further 0.3, giving 2.6955.
		if(ut == StatType.Haste) {
			// 평균 공격속도 3
			float aps = 3;
			statValue = Mathf.Abs(aps - (aps * statValue * 0.01f));
			statValue = Mathf.Abs(statValue - (aps * addCoolPercent * 0.01f));
		}
		// 크리, 회피, 쿨타임감소, 레지스트
		else if(ut == StatType.Cooltime || ut == StatType.Critical || ut == StatType.Evade || ut == StatType.Resist)
			statValue = 1 - ((statValue + addCoolPercent) * 0.01f);

		// Cooltime, Critical, Evade and Resist come back as 1 minus the percentage; for example,
		// Critical at level 0 is 1 - 0.1 * 0.01 = 0.999. Resist has no level value, so only items
		// lower it. Any other type returns its level value unchanged.
		return statValue;
	}
#endregion
	
#region background & steage calc
	public static int GetBonusBattlePower(int stage)
	{
		// Computes ceil(1 + log base 4 of stage): stage 1 gives 1, stage 4 gives 2, stage 16 gives
		// 3 and stage 17 gives 4.
		return Mathf.CeilToInt(1 + Mathf.Log(stage, 4));
	}

	public static int GetBonusJewel(int stage)
	{
		// The int overload of Random.Range excludes its upper bound, and the clamp raises 0 to 1.
		// So stage 80 always gives 1, and stage 240 gives 1 or 2.
		return Mathf.Clamp(UnityEngine.Random.Range(0, Mathf.CeilToInt(stage/80f)), 1, 100);
	}
#endregion

	// 업그레이드 한계치
	public static float GetMaxValue(StatType ut)
	{
		// 100 for the integer stats and for any unlisted type such as Resist; 80 for Evade,
		// Critical, Haste and Cooltime.
		float returnValue = 100f;
		
		switch(ut) {
		case StatType.Attack:
		case StatType.SpellPower:
		case StatType.Vitility:
		case StatType.Defence:
		case StatType.Regen:
			break;
		case StatType.Evade:
		case StatType.Critical:
		case StatType.Haste:
		case StatType.Cooltime:
			returnValue = 80f;
			break;
		}
		
		return returnValue;
	}

	// 스탯 레벨 업을 위한 자산
	public static int GetNeedAssetAmount(StatType ut, int level)
	{
		// Cost grows linearly with level: 50 per level for Attack, Defence, Vitility and
		// SpellPower (level 3 costs 150), and 100 per level for all other stats (level 3 costs
		// 300).
		int amount = 0;
		
		if(ut == StatType.Attack || ut == StatType.Defence || ut == StatType.Vitility
		   || ut == StatType.SpellPower) {
			amount = level * 50;
		}
		else {
			amount = level * 100;
		}
		
		return amount;
	}
	
	// 자산을 보석으로 변환하였을 때의 가치
	public static int GetJewelAmountByAsset(AssetType at, int amount)
	{
		// Gold rounds up, so 25 gold is ceil(2.5) = 3 jewels. Any other asset is multiplied
		// instead, so 2 gives 200.
		if(at == AssetType.GOLD) {
			return Mathf.CeilToInt((float)amount / DataManager.goldPerJewel);
		}
		else {
			return amount * DataManager.heartPerJewel;
		}
	}

	// 슬롯에 저장된 캐릭터 데이터를 가져온다
	public SlotData GetCharacterSlotData(int index, bool currentSlot = true)
	{
		// Returns null whenever currentSlot is false. With true, index must lie inside
		// characterSlot.
		if(currentSlot)
			return userData.characterSlot[index];
		return null;
	}
	
	public SlotData GetOpponentSlotData(int index, bool currentSlot = true)
	{
		// Same as GetCharacterSlotData, but reads opponentUserData, which must be loaded.
		if(currentSlot)
			return opponentUserData.characterSlot[index];
		return null;
	}

	public SkillDataInfo GetSkillDataInfo(Unit unit, SkillType skill, bool isAlly = true)
	{
		// The lookup must find the unit's CharacterData, or the GetSkillDataInfo call throws.
		if(isAlly) {
			CharacterData charData = GetCharacterData(unit.unitID);
			return charData.GetSkillDataInfo(skill);
		}
		else {
			CharacterData charData = GetOpponentCharacterData(unit.unitID);
			return charData.GetSkillDataInfo(skill);
		}
	}
	
	// 디바이스 식별을 위한 유니크 ID를 반환
	public string GetUserID()
	{
		// Test mode returns DEVICE_ID directly. Desktop devices use DEVICE_ID but still get the
		// package suffix below, and other devices use SystemInfo.deviceUniqueIdentifier.
		if(DataManager.test)
			return DEVICE_ID;

		string userID = SystemInfo.deviceUniqueIdentifier;
		if(SystemInfo.deviceType == DeviceType.Desktop) {
			userID = DEVICE_ID;
		}

		// Two specific package names each add their own suffix, so one device maps to a different
		// ID per package. Other packages add no suffix.
		if(Global.PACKAGE == "com.syrefen.minirpg2")
			userID += "p";
		else if(Global.PACKAGE == "com.syrefen.minirpgfree")
			userID += "v2";
		
		return userID;
	}

	public string GetUserGID()
	{
		string userID = GPGSManager.Instance.GetID();
		
		// Desktop devices always report an empty ID, whatever GPGSManager returns.
		if(SystemInfo.deviceType == DeviceType.Desktop) {
			userID = string.Empty;
		}
		
		return userID;
	}
	
	public string GetUserPortrait()
	{
		string url = GPGSManager.Instance.GetImageURL();
		// An empty image URL from GPGSManager is replaced by a fixed default portrait URL.
		if(url == string.Empty) {
			url = "http://lh3.googleusercontent.com/7I3nsBwpQRWYPeKGICCee3jn99jy_YMFumnRUnbQIPfkp7wT72G1gFqU6uGrIiQbMy8=s96";
		}
		
		return url;
	}

	public string GetUserName()
	{
		string userName = GPGSManager.Instance.GetName();
		// Desktop devices use a fixed placeholder name instead of the one from GPGSManager.
		if(SystemInfo.deviceType == DeviceType.Desktop)
			userName = "hello";

		return userName;
	}

	// 매칭을 위해 슬롯 상황을 체크
	public int GetSlotUnitCount()
	{
		int count = 0;
		
		// Same count as GetToSpawnAllyCount, read through GetCharacterSlotData, so every slot up
		// to MAX_CHARACTER_SLOT must be non-null.
		for(int i = 0 ; i < Global.MAX_CHARACTER_SLOT ; i++)
		{
			if(GetCharacterSlotData(i).allocatedUnitID != UnitID.NONE)
				count++;
		}
		
		return count;
	}
	
	// 최소 참가 유닛 수
	public int GetNeedPvPUnitCount(PvPType pvpType)
	{
		// PVP5 needs 4 units and allows 5, PVP8 needs 6 and allows 8. Any other type needs 0 and
		// allows 3, as GetMaxPvPUnitCount shows.
		if(pvpType == PvPType.PVP5)
			return 4;
		else if(pvpType == PvPType.PVP8)
			return 6;
		else
			return 0;
	}

	// 최대 참가 유닛 수
	public int GetMaxPvPUnitCount(PvPType pvpType)
	{
		if(pvpType == PvPType.PVP5) 
			return 5;
		else if(pvpType == PvPType.PVP8)
			return 8;
		else
			return 3;
	}

	// 승리시 획득 보석수
	public int GetJewelForPvPWin(PvPType pvpType)
	{
		// Win rewards are 8 jewels for PVP5, 20 for PVP8 and 3 for any other type.
		if(pvpType == PvPType.PVP5)
			return 8;
		else if(pvpType == PvPType.PVP8)
			return 20;
		else
			return 3;
	}
	
	// 유닛이 있는 슬롯 확인
	public int GetNonEmptySlotIndex()
	{
		// Null slots are skipped. When every slot is empty the result is 0, which looks the same
		// as slot 0 being filled; CheckAllSlotEmpty tells the two cases apart.
		for(int i = 0 ; i < Global.MAX_CHARACTER_SLOT ; i++)
		{
			if(GetCharacterSlotData(i) == null)
				continue;
			
			if(GetCharacterSlotData(i).allocatedUnitID != UnitID.NONE)
				return i;
		}
		
		return 0;
	}

	// 모든 슬롯이 비었는지 확인
	public bool CheckAllSlotEmpty()
	{
		// Also returns true when every slot is null.
		for(int i = 0 ; i < Global.MAX_CHARACTER_SLOT ; i++)
		{
			if(GetCharacterSlotData(i) == null)
				continue;
			
			if(GetCharacterSlotData(i).allocatedUnitID != UnitID.NONE)
				return false;
		}
		
		return true;
	}

	public List<CharacterData> GetPurchasedCharacterList()
	{
		// Builds a new list on each call, with purchased characters in characterDataList order.
		// Adding to or removing from it does not change userData's list.
		List<CharacterData> dataList = new List<CharacterData>();
		
		for(int i = 0 ; i < userData.characterDataList.Count ; i++)
		{
			CharacterData data = userData.characterDataList[i];
			if(data.purchased)
				dataList.Add(data);
		}
		
		return dataList;
	}
}
