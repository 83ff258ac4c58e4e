/*
 * Spawns and tracks the units on the battlefield in a shared units list. DoRestart clears the
 * field and places allies from the user's character slots, then starts a wave countdown. Update
 * runs that countdown until stage-scaled enemies appear. After that it drops dead units each frame
 * and ends the game when no allies remain, or grants an item, clears the stage and restarts the
 * countdown when no enemies remain. In PvP, InitPvP spawns both teams from two users' slots and
 * UpdatePvP reports the result once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 전장의 유닛 생성과 관리
/// </summary>
public class UnitManager : SingletonMono<UnitManager>
{
	public Transform unitContainer;
	public List<Unit> units = new List<Unit>();
	const float WAVE_TIME = 3f;
	/// <summary>
	/// Seconds left before the next enemy wave. It is positive while counting down, and zero or
	/// below once that wave has spawned.
	/// </summary>
	float waveTime;

	public void Init()
	{
		SingletonMono<GameManager>.Instance.isGameOver = false;
		DoRestart();
	}

	// 슬롯의 아군과 현재 스테이지의 적을 새로 배치한다
	public void DoRestart()
	{
		UIManager ui = SingletonMono<UIManager>.Instance;
		if (ui.gameOverPopup != null && ui.gameOverPopup.activeInHierarchy)
			ui.PopupAnimation(ui.gameOverPopup, PopupAnimationType.Close, 0f);

		Clear();
		DataManager data = Singleton<DataManager>.Instance;
		for (int i = 0; i < Global.MAX_CHARACTER_SLOT; i++)
		{
			SlotData slot = data.userData.characterSlot[i];
			if (slot == null || slot.allocatedUnitID == UnitID.NONE)
				continue;
			Unit unit = Spawn(slot.allocatedUnitID.ToString(), UnitTeam.Ally, i);
			unit.unitID = slot.allocatedUnitID;
			data.SetUnitData(unit);
		}
		waveTime = WAVE_TIME;
	}

	Unit Spawn(string name, UnitTeam team, int index)
	{
		GameObject go = Util.CreateGameObject(GamePrefabType.Unit, name);
		go.transform.parent = unitContainer;
		// Units fill columns of four: index / 4 picks the column and index % 4 the row, so index 5
		// gives x 3 and y 0.5. Allies are mirrored to negative x.
		float x = 2 + index / 4;
		go.transform.position = new Vector3(team == UnitTeam.Ally ? -x : x, 1.5f - index % 4, 0);
		Unit unit = go.AddComponent<Unit>();
		unit.unitTeam = team;
		units.Add(unit);
		return unit;
	}

	// 스테이지 적: 스테이지가 오를수록 강해진다, 스킬은 SkillManager의 스테이지 스킬
	void SpawnEnemies()
	{
		int stage = SingletonMono<GameManager>.Instance.stage;
		for (int i = 0; i < Singleton<DataManager>.Instance.GetToSpawnEnemyCount(); i++)
		{
			Unit unit = Spawn("Monster" + (i + 1), UnitTeam.Enemy, i);
			// Stage 1 gives 22 HP and attack 2. Stage 10 gives ceil(16 + 6 × 15.85) = 112 HP,
			// attack 4 and defence 2, since attack and defence use integer division.
			unit.SetMaxHP(Mathf.CeilToInt(16 + 6 * Mathf.Pow(stage, 1.2f)));
			unit.SetAttack(2 + stage / 5);
			unit.SetDefence(stage / 5);
			// A random head start on the attack timer spreads the enemies' first attacks apart.
			unit.sumTimeAttack = Random.Range(0, unit.attackSpeed);
			unit.skills = new List<Skill>();
			// i % 3 cycles the enemy class through the first three UnitClass values, so Monster1
			// and Monster4 get the same skill list.
			foreach (SkillType type in SkillManager.GetSkillList((UnitClass)(i % 3), UnitType.Dealer, true))
			{
				Skill skill = SkillManager.GetSkill(type);
				// Integer division: skill damage is 1 up to stage 49 and 2 from stage 50.
				skill.targetDamage = 1 + stage / 50;
				skill.sumCoolTime = skill.coolTime / 2;
				unit.skills.Add(skill);
			}
		}
	}

	void Update()
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		// PvP is judged before the early return below, and that return also keeps the wave and
		// stage logic from running in PvP.
		if (gm.isPvPMode && !gm.isPauseBattle) UpdatePvP(gm);
		if (gm.isGameOver || gm.isPauseBattle || gm.isPvPMode)
			return;

		// 적 웨이브는 WAVE_TIME초 뒤에 나온다 (클리어 보상을 보여주는 동안)
		if (waveTime > 0)
		{
			// Enemies spawn only on the frame the countdown crosses zero. Returning matters
			// because no enemies exist during the countdown, so the check below would otherwise
			// clear the stage at once.
			if ((waveTime -= GameManager.GetDeltaTime()) <= 0)
				SpawnEnemies();
			return;
		}

		// Drops units whose objects were destroyed, which Unity reports as null, and units at zero
		// HP or less.
		units.RemoveAll(u => u == null || u.hp <= 0);
		if (units.Exists(u => u.unitTeam == UnitTeam.Ally) == false)
		{
			gm.GameOver();
		}
		else if (units.Exists(u => u.unitTeam == UnitTeam.Enemy) == false)
		{
			// 클리어 보상 아이템 (인벤토리가 차면 없음)
			SingletonMono<Inventory>.Instance.AddItem(Singleton<ItemData>.Instance.GetRandomItem());
			gm.ClearStage();
			waveTime = WAVE_TIME;
		}
	}

	public void Clear()
	{
		foreach (Unit unit in units)
			if (unit != null)
				Destroy(unit.gameObject);
		units.Clear();
		SingletonMono<CombatTextManager>.Instance.Clear();
	}

	/// <summary>
	/// Set once a PvP result has been sent, so PvPOver fires a single time after each InitPvP.
	/// </summary>
	bool pvpOver;

	// PvP: 내 슬롯의 캐릭터들 대 상대 슬롯의 캐릭터들 (GetMaxPvPUnitCount까지), 스킬은 각자의 CharacterData
	public void InitPvP()
	{
		DataManager data = Singleton<DataManager>.Instance;
		int max = data.GetMaxPvPUnitCount(SingletonMono<GameManager>.Instance.pvpType);
		pvpOver = false;
		SpawnTeam(data.userData, UnitTeam.Ally, max);
		SpawnTeam(data.opponentUserData, UnitTeam.Enemy, Mathf.Min(max, data.GetToSpawnOppenentCount()));
	}

	void SpawnTeam(UserData user, UnitTeam team, int count)
	{
		// i walks the slots while n counts spawned units, so empty slots leave no gap in
		// positions. For example, slots Duran, NONE, Klein with count 2 place Duran at index 0 and
		// Klein at index 1.
		for (int i = 0, n = 0; i < Global.MAX_CHARACTER_SLOT && n < count; i++)
		{
			SlotData slot = user.characterSlot[i];
			if (slot == null || slot.allocatedUnitID == UnitID.NONE)
				continue;
			Unit unit = Spawn(slot.allocatedUnitID.ToString(), team, n++);
			unit.unitID = slot.allocatedUnitID;
			Singleton<DataManager>.Instance.SetUnitData(unit, team == UnitTeam.Ally);
		}
	}

	// 한 팀이 전멸하면 한 번만 PvPOver (남은 팀이 이긴다, 둘 다 전멸이면 패배)
	void UpdatePvP(GameManager gm)
	{
		units.RemoveAll(u => u == null || u.hp <= 0);
		bool ally = units.Exists(u => u.unitTeam == UnitTeam.Ally);
		if (pvpOver || (ally && units.Exists(u => u.unitTeam == UnitTeam.Enemy)))
			return;
		pvpOver = true;
		gm.PvPOver(ally ? UnitTeam.Ally : UnitTeam.Enemy);
	}

	/// <summary>
	/// Only living ally units are passed to DataManager.UpdateUnitData.
	/// </summary>
	public void UpdateUnitsData()
	{
		foreach (Unit unit in units)
			if (unit != null && unit.hp > 0 && unit.unitTeam == UnitTeam.Ally)
				Singleton<DataManager>.Instance.UpdateUnitData(unit);
	}
}
