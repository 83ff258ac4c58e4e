using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	static GameManager Game => SingletonMono<GameManager>.Instance;
	static DataManager Data => Singleton<DataManager>.Instance;
	static List<Unit> Units => SingletonMono<UnitManager>.Instance.units;
	/// <summary>
	/// Skips null entries in the unit list and throws if the team has no unit left.
	/// </summary>
	static Unit First(UnitTeam team) => Units.First(u => u != null && u.unitTeam == team);
	/// <summary>
	/// Counts only the cells whose itemID is not ItemID.None, so empty cells are left out.
	/// </summary>
	static int ItemCount => Data.userData.inventoryList.Count(i => i.itemID != ItemID.None);

	// 이길 수 없는 스테이지에서 다시 배치해 전멸한다 (게임 오버 팝업까지)
	static void LoseBattle()
	{
		Game.SetStage(500);
		SingletonMono<UnitManager>.Instance.DoRestart();
		// 전멸을 기다리고 (보통 4~6초), 팝업은 그 3초 뒤에 뜬다 (coGameOver)
		for (int frames = 0; frames < 30 * 30 && !Game.isGameOver; frames++)
			Player.Wait(Player.FRAME);
		// The loop gives up after 30 * 30 frame waits, and this assert fails if the team is still
		// standing then.
		Assert.True(Game.isGameOver);
		Player.Wait(3);
		Assert.True(GameObject.Find("UI Root/Popup/PopupGameOver").activeSelf);
	}

	[Fact]
	public void AlliesClearStagesForRewardsAndSavedProgress()
	{
		StartToGameScene();
		// Both counts are taken before the 30 seconds of battle, so the asserts below see only
		// what the stage clears gave.
		int jewel = Data.GetAsset(AssetType.Jewel), items = ItemCount;
		Player.Wait(30);
		// Pausing holds the stage number still before it is compared with the server's
		// CurrentStage.
		Game.SetPausePlayBattle(true);
		Player.Wait(1);

		Assert.True(Game.stage > 2);
		Assert.True(Data.GetAsset(AssetType.Jewel) > jewel);
		Assert.True(ItemCount > items);
		Assert.True(Data.GetCharacterData(0).bonusAttackPower > 0);
		// The server's stored fields are strings, so the stage is compared as text.
		Assert.Equal(Game.stage.ToString(), server.GetUser(Data.userData.userID)["CurrentStage"]);

		// 주는 보석은 클리어 보상에 보인 그 수다 (800 스테이지: 1..9개)
		Game.SetStage(800);
		for (int i = 0; i < 5; i++)
		{
			jewel = Data.GetAsset(AssetType.Jewel);
			Game.ClearStage();
			// Adding "\n" to the label lets its last line match too, and the "\n" after the number
			// keeps "Jewel +1" from matching a line that reads "Jewel +12".
			Assert.Contains("Jewel +" + (Data.GetAsset(AssetType.Jewel) - jewel) + "\n", SingletonMono<UIManager>.Instance.clearBonusText.text + "\n");
		}
	}

	[Fact]
	public void LostTeamGetsGameOverPopupThenRestartOrRevive()
	{
		StartToGameScene();
		Player.Wait(10);
		int restartStage = Data.userData.GetRestartStage();
		// After 10 seconds of play the restart stage is already past 1, so a restart can be told
		// apart from a fresh start.
		Assert.True(restartStage > 1);

		LoseBattle();
		Player.Command("click GameManager.DoRestart");
		Player.Wait(1);
		Assert.False(GameObject.Find("UI Root/Popup/PopupGameOver").activeSelf);
		Assert.False(Game.isGameOver);
		Assert.Equal(restartStage, Game.stage);
		Assert.Contains(Units, u => u.unitTeam == UnitTeam.Ally);

		// 하트가 없으면 부활 버튼이 꺼져 있다
		LoseBattle();
		// A new user has 0 hearts, as the heart test asserts, so the button is off and pressing it
		// anyway leaves the game over.
		Assert.False(GameObject.Find("UI Root/Popup/PopupGameOver/Popup/Revive").GetComponent<UIButton>().isEnabled);
		Player.Command("click UIManager.OnClickRevive");
		Assert.True(Game.isGameOver);
	}

	[Fact]
	public void HeartsComeBackOverTimeUpToTheMaximumAndAReviveUsesOne()
	{
		StartToGameScene();
		Assert.Equal(0, Data.GetAsset(AssetType.Heart));
		// The last regeneration is dated 2.5 periods back, and only whole periods count, so the
		// player gets 2 hearts.
		Data.userData.heartRegenDate = Util.Now(-2.5f * Global.HEART_REGEN_TIME);
		Player.Wait(1);
		Assert.Equal("2", SingletonMono<UIManager>.Instance.heartText.text);
		// 100 periods back would give 100 hearts, but the count stops at Global.MAX_HEART.
		Data.userData.heartRegenDate = Util.Now(-100f * Global.HEART_REGEN_TIME);
		Player.Wait(1);
		Assert.Equal(Global.MAX_HEART, Data.GetAsset(AssetType.Heart));

		LoseBattle();
		Player.Command("click UIManager.OnClickRevive");
		Assert.Equal(Global.MAX_HEART - 1, Data.GetAsset(AssetType.Heart));
		// The revive returns the player to stage 1, not to the stage 500 that LoseBattle jumped
		// to, and that jump is not recorded as a clear.
		Assert.Equal(1, Game.stage);
		Assert.Equal(1, Data.userData.maxClearStage);
	}

	[Fact]
	public void SkillBulletDamagesItsTarget()
	{
		StartToGameScene();
		Game.isGameOver = true;	// 유닛들은 멈추고 탄은 날아간다
		Unit ally = First(UnitTeam.Ally), enemy = First(UnitTeam.Enemy);
		// The large HP keeps the enemy alive and defence 0 removes the subtraction. The damage
		// test below shows that evadeRate 1 lands every hit and critical rate 1 gives no critical.
		enemy.SetMaxHP(10000);
		enemy.SetDefence(0);
		enemy.evadeRate = 1;
		ally.SetCriticalRate(1);

		Skill skill = Data.GetCharacterData(ally.unitID).skillList[0].GetSkill();
		BulletInfo bi = skill.GetBulletInfo();
		bi.attacker = ally;
		bi.target = enemy;
		SingletonMono<BulletManager>.Instance.CreateBullet(bi);
		Player.Wait(1);

		// With no defence and no critical, the hp lost is the ally's attack times the skill's
		// targetDamage.
		Assert.Equal(10000 - ally.GetAttack(true) * skill.targetDamage, enemy.hp);
	}

	[Fact]
	public void PauseStopsTheBattle()
	{
		StartToGameScene();
		Game.SetPausePlayBattle(true);
		int stage = Game.stage;
		// Assert.Equal compares the arrays element by element, so a changed hp, or a unit added or
		// removed, fails the check.
		int[] hp = Units.Select(u => u.hp).ToArray();
		float attackTime = Units[0].sumTimeAttack;
		Player.Wait(5);
		Assert.Equal(stage, Game.stage);
		Assert.Equal(hp, Units.Select(u => u.hp).ToArray());
		Assert.Equal(attackTime, Units[0].sumTimeAttack);

		Game.SetPausePlayBattle(false);
		Player.Wait(5);
		Assert.True(Game.stage > stage);
	}

	[Fact]
	public void DamageIsAttackLessDefenceWithCriticalEvadeAndBuffs()
	{
		StartToGameScene();
		Game.isGameOver = true;
		Unit ally = First(UnitTeam.Ally), enemy = First(UnitTeam.Enemy);
		enemy.SetMaxHP(1000);
		enemy.evadeRate = 1;
		ally.SetCriticalRate(1);

		enemy.SetDefence(3);
		// Critical rate 1 gives no critical here: 10 - 3 = 7.
		Assert.Equal(7, enemy.Hit(ally, 10));
		enemy.SetDefence(50);
		// Defence 50 is above the attack of 10, yet the hit still does 1.
		Assert.Equal(1, enemy.Hit(ally, 10));
		enemy.SetDefence(0);
		ally.SetCriticalRate(0);
		// Critical rate 0 makes the hit critical, which doubles 10 to 20.
		Assert.Equal(20, enemy.Hit(ally, 10));
		enemy.SetBuff(FactorValueType.DamageReduce, 5, 0);
		// The DamageReduce buff cuts that 20 down to 10.
		Assert.Equal(10, enemy.Hit(ally, 10));
		enemy.evadeRate = 0;
		// With evadeRate 0 the hit misses.
		Assert.Equal(0, enemy.Hit(ally, 10));
		// The damage taken adds up: 7 + 1 + 20 + 10 + 0 = 38.
		Assert.Equal(1000 - 38, enemy.hp);
	}

	[Fact]
	public void UpgradeRaisesTheSelectedCharactersUnit()
	{
		StartToGameScene();
		// Button index 1 selects character data 1, whose unit the upgrade must reach.
		SingletonMono<UIManager>.Instance.selectedCharacterButtonIndex = 1;
		Unit unit = Data.GetCharacterData(1).allocatedUnit;
		int maxHp = unit.maxHp, otherMaxHp = Data.GetCharacterData(2).allocatedUnit.maxHp;

		Data.IncreaseUpgradeLevel(StatType.Vitility);

		Assert.True(unit.maxHp > maxHp);
		// Character 2's unit must stay the same, so the upgrade goes only to the selected
		// character.
		Assert.Equal(otherMaxHp, Data.GetCharacterData(2).allocatedUnit.maxHp);
	}

	[Fact]
	public void AutoReviveIsRestoredOnTheNextStartAndRevives()
	{
		StartToGameScene();
		// A new user starts with auto restart on, and SetAutoRevive replaces it.
		Assert.True(Data.IsAutoRestart());
		Data.SetAutoRevive();

		// The second start uses the same server and PlayerPrefs file, so the choice comes back
		// from the saved data.
		StartToGameScene();
		Assert.True(Data.IsAutoRevive());
		Assert.False(Data.IsAutoRestart());
		// The auto revive needs a heart to spend; the 0 at the end shows it used this one.
		Data.IncreaseAsset(AssetType.Heart, 1, AssetGainReason.Gift);
		Player.Wait(10);
		LoseBattle();
		// Waits one second at a time, at most GetRestartCount times, for the auto revive to end
		// the game over.
		for (int i = 0; i < DataManager.GetRestartCount() && Game.isGameOver; i++)
			Player.Wait(1);
		Assert.False(Game.isGameOver);
		Assert.Equal(1, Game.stage);
		Assert.Equal(0, Data.GetAsset(AssetType.Heart));
	}
}
