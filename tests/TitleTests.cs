using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	static UserData User => Singleton<DataManager>.Instance.userData;

	/// <summary>
	/// A null reason counts every entry of the mode.
	/// </summary>
	int Logs(string mode, string reason = null)
	{
		lock (server.Logs)
			return server.Logs.Count(l => l["Mode"] == mode && (reason == null || l["Reason"] == reason));
	}

	[Fact]
	public void NewUserStartsInTheGameSceneWithTheServersData()
	{
		StartGame();
		// Waits frame by frame, at most 300 times, for scene 1, then a little longer so the screen
		// can show.
		for (int i = 0; i < 300 && Engine.loadedScene != 1; i++)
			Player.Wait(Player.FRAME);
		Player.Wait(0.1f);

		Assert.Contains("Stage: \"1\"", Player.Screen());
		// The first three slots hold a melee, a ranged and a mage character, and slot 3 is empty.
		Assert.Equal(new[] { UnitClass.Melee, UnitClass.Range, UnitClass.Mage },
			User.characterSlot.Take(3).Select(s => Singleton<DataManager>.Instance.GetCharacterData(s.allocatedUnitID).unitClass));
		Assert.Equal(UnitID.NONE, User.characterSlot[3].allocatedUnitID);
		Assert.Equal(3, Singleton<DataManager>.Instance.GetPurchasedCharacterList().Count);
		Assert.All(Singleton<DataManager>.Instance.GetPurchasedCharacterList(), c => Assert.Equal(new[] { 1, 0, 0, 0 }, c.skillList.Select(s => s.level)));
		Assert.Equal(Global.INIT_GOLD, User.gold);
		Assert.Equal(Global.INIT_JEWEL, User.jewel);
		Assert.Equal(User.GetInventorySlotCount(), User.inventoryList.Count);
	}

	[Fact]
	public void WhatTheQuitSavedIsLoadedByTheNextStart()
	{
		StartToGameScene();
		CharacterData klein = Singleton<DataManager>.Instance.GetCharacterData(UnitID.Klein);
		klein.UpgradeLevel[(int)StatType.Haste] = 4;
		klein.skillList[2].level = 3;
		klein.itemInfo[(int)EquipmentType.Weapon] = Singleton<ItemData>.Instance.GetItem(ItemID.Bow1);
		klein.itemInfo[(int)EquipmentType.Weapon].SetCount(2);
		User.inventoryList[User.inventoryList.Count - 1] = Singleton<ItemData>.Instance.GetItem(ItemID.Wood1);
		User.characterSlot[1].allocatedUnitID = UnitID.NONE;
		User.pvpTeam[(int)PvPType.PVP5].Add(UnitID.Kaishu);
		int gold = User.gold;
		Player.Command("click GameManager.GameQuit");
		// The quit saves every change above, and the second start loads it back.
		Player.Wait(3);
		Assert.True(Engine.quitRequested);

		StartToGameScene();
		klein = Singleton<DataManager>.Instance.GetCharacterData(UnitID.Klein);
		Assert.Equal(4, klein.UpgradeLevel[(int)StatType.Haste]);
		Assert.Equal(new[] { 1, 0, 3, 0 }, klein.skillList.Select(s => s.level));
		// The weapon's SetCount(2) comes back as level 2.
		Assert.Equal(2, klein.itemInfo[(int)EquipmentType.Weapon].level);
		Assert.Contains(User.inventoryList, i => i.itemID == ItemID.Wood1);
		Assert.Equal(UnitID.NONE, User.characterSlot[1].allocatedUnitID);
		Assert.Equal(new[] { UnitID.Kaishu }, User.pvpTeam[(int)PvPType.PVP5]);
		Assert.Equal(gold, User.gold);
	}

	[Theory]
	[InlineData("2.0.0", "You have to download the latest version.", false)]
	[InlineData("1.1.0", "The latest version available.", true)]
	[InlineData("CHANGE", "It is changed into", true)]
	[InlineData("", "Connect to server failed.", false)]
	[InlineData("1.0.0", null, true)]
	public void EachVersionAnswerShowsItsPopup(string version, string text, bool goesOn)
	{
		// Each case sets the version the server answers. "1.0.0" shows no popup and goes straight
		// on, and "" fails as a connection error.
		server.Version = version;
		StartGame();
		Player.Wait(3);
		string screen = Player.Screen();
		if (text != null)
		{
			Assert.Contains(text, screen);
			// 선택 업데이트와 변경만 닫고 넘어갈 수 있다
			Assert.Equal(goesOn, screen.Contains("Close"));
			if (goesOn)
				Player.Command("click PopupSystem.Close");
		}
		Player.Wait(5);
		// Scene 1 loads only when the game can go on; the refused cases stay on scene 0.
		Assert.Equal(goesOn ? 1 : 0, Engine.loadedScene);
	}

	[Fact]
	public void ServerDownShowsTheDescriptionAndRetryChecksAgain()
	{
		server.ServerDown = true;
		// The down description is shown as the server sends it.
		server.DownDescription = "Back at 10:00";
		StartGame();
		Player.Wait(3);
		Assert.Contains("Back at 10:00", Player.Screen());

		server.ServerDown = false;
		Player.Command("click PopupSystem.Retry");
		Player.Wait(5);
		Assert.Equal(1, Engine.loadedScene);
	}

	[Fact]
	public void FailedLoadShowsTheConnectError()
	{
		StartGame();
		Player.Wait(1);
		// The server stops one second in, while the title is still loading.
		server.Stop();
		Player.Wait(3);
		Assert.Contains("Connect to server failed.", Player.Screen());
	}

	[Fact]
	public void GiftIsGivenOnce()
	{
		server.NewUserGift = 100;
		StartToGameScene();
		// The check uses "at least" because battle also adds jewels.
		Assert.True(User.jewel >= Global.INIT_JEWEL + 100);
		StartToGameScene();
		// Across two starts, the gift is logged and consumed only once.
		Assert.Equal(1, Logs("AssetLog", "Gift"));
		Assert.Equal(1, Logs("ConsumeGift"));
		Assert.True(int.Parse(server.GetUser(User.userID)["Jewel"]) >= Global.INIT_JEWEL + 100);
	}
}
