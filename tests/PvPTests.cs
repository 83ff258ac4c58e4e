/*
 * Tests PvP search as a player on a handheld device. StartAs sets the device type, device id and
 * Play Games name through environment variables before the game starts, and Dispose clears all
 * three before GameTest cleans up. The main test runs two players one after the other on one
 * server: Alice quits, which leaves her data on the server as an opponent for Bob's search.
 */
using System;
using UnityEngine;
using Xunit;

public class PvPTests : GameTest
{
	static GameManager Game => SingletonMono<GameManager>.Instance;
	static DataManager Data => Singleton<DataManager>.Instance;
	static UIManager UI => SingletonMono<UIManager>.Instance;
	static string Message => GameObject.Find("UI Root/PvP/Message").GetComponent<UILabel>().text;
	static readonly string[] Settings = { "UNITY_DEVICE_TYPE", "UNITY_DEVICE_ID", "GPGS_PLAYER_NAME" };

	// 휴대기기 한 대의 플레이어로 게임 씬까지
	void StartAs(string device, string name)
	{
		Environment.SetEnvironmentVariable("UNITY_DEVICE_TYPE", "Handheld");
		Environment.SetEnvironmentVariable("UNITY_DEVICE_ID", device);
		Environment.SetEnvironmentVariable("GPGS_PLAYER_NAME", name);
		StartToGameScene();
	}

	public override void Dispose()
	{
		foreach (string s in Settings)
			Environment.SetEnvironmentVariable(s, null);
		base.Dispose();
	}

	[Fact]
	public void SearchFightsTheStoredPlayerThenRewardsAndRecordsTheWin()
	{
		StartAs("a", "Alice");
		Player.Command("click GameManager.GameQuit");
		Player.Wait(3);

		StartAs("b", "Bob");
		// Attack, spell power and vitality at level 50 let Bob's team win.
		foreach (CharacterData c in Data.userData.characterDataList)
			c.UpgradeLevel[(int)StatType.Attack] = c.UpgradeLevel[(int)StatType.SpellPower] = c.UpgradeLevel[(int)StatType.Vitility] = 50;
		int jewel = Data.GetAsset(AssetType.Jewel);
		Player.Command("click PVP3 PvPMenuItem.OnClickSearch");
		Player.Wait(0.2f);
		Assert.Equal("Alice", UI.opponentName.text);
		Assert.True(Game.isPvPMode);
		Assert.NotNull(UI.portraitOpponent.sprite);
		Assert.False(UI.dailyQuest.activeSelf);
		// Three of Bob's units against three of Alice's.
		Assert.Equal(6, SingletonMono<UnitManager>.Instance.units.Count);

		Player.Wait(6);
		Assert.Equal("PvP Win!", UI.pvpContainer.transform.Find("Popup3/Title").GetComponent<tk2dTextMesh>().text);
		Assert.Equal(jewel + Data.GetJewelForPvPWin(PvPType.PVP3), Data.GetAsset(AssetType.Jewel));
		Assert.Equal(1, Data.userData.pvpWin[(int)PvPType.PVP3]);
		// The server keeps this user under the device id "b".
		Assert.EndsWith("[1,0]]", server.GetUser("b")["PvP3Data"]);
		Assert.NotEqual("0", server.GetUser("b")["PvP3Power"]);

		// After another 6 seconds the result is gone and normal stages go on with monsters.
		Player.Wait(6);
		Assert.False(Game.isPvPMode);
		Assert.False(Game.isPauseBattle);
		Assert.True(UI.dailyQuest.activeSelf);
		Assert.Equal(Locale.Text("Search"), UI.pvpItems[0].buttonLabel.text);
		Assert.Contains(SingletonMono<UnitManager>.Instance.units, u => u.name.StartsWith("Monster"));
	}

	[Fact]
	public void NoOtherPlayerShowsNoOpponentAndGoesOn()
	{
		StartToGameScene();
		Player.Command("click PVP3 PvPMenuItem.OnClickSearch");
		Player.Wait(0.2f);
		// With only one player on the server, no opponent is found and the battle goes on.
		Assert.Equal("We couldn't find a suitable opponent.", Message);
		Assert.False(Game.isPauseBattle);
		Assert.True(UI.pvpItems[2].button.isEnabled);
	}

	[Fact]
	public void TooFewUnitsRefusesTheSearch()
	{
		StartToGameScene();
		Player.Command("click PVP5 PvPMenuItem.OnClickSearch");
		// A new user owns three characters, so the PvP5 search, which needs 4, is refused at once.
		Assert.Equal("The fewer units placed in the unit slot.\r\n* Require 4 or more units.", Message);
		Assert.False(Game.searchingOpponent);
		Assert.Equal(Locale.Text("Search"), UI.pvpItems[1].buttonLabel.text);
	}
}
