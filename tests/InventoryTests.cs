/*
 * Tests the inventory, the character popup and item upgrades through UI commands. Start enters the
 * game scene, pauses the battle so nothing drops, empties every cell and adds the given items in
 * order, so the first item sits behind ItemSlot0, the next behind ItemSlot1, and so on. Count adds
 * up one item's stacks over all cells. Upgrade and the crate test set UnityEngine.Random with
 * InitState, so the game's roll comes out as the test needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	static UserData User => Singleton<DataManager>.Instance.userData;

	/// <summary>
	/// Sets the count on the returned ItemInfo before it is passed to AddItem.
	/// </summary>
	static ItemInfo Item(ItemID id, int count = 1)
	{
		ItemInfo item = Singleton<ItemData>.Instance.GetItem(id);
		item.count = count;
		return item;
	}

	// 게임 씬에서 전투를 멈추고 (드롭 없이) 인벤토리를 이 아이템들로
	void Start(params ItemInfo[] items)
	{
		StartToGameScene();
		SingletonMono<GameManager>.Instance.SetPausePlayBattle(true);
		// The tests treat a fresh ItemInfo as an empty cell, and the list keeps its length.
		for (int i = 0; i < User.inventoryList.Count; i++)
			User.inventoryList[i] = new ItemInfo();
		// Every item must fit, because AddItem returns false when the inventory is full, as the
		// last test shows.
		foreach (ItemInfo item in items)
			Assert.True(Inventory.Instance.AddItem(item));
	}

	static int Count(ItemID id)
	{
		// Sums count over every cell that holds the id, so one item split over several cells adds
		// up.
		return User.inventoryList.FindAll(i => i.itemID == id).Sum(i => i.count);
	}

	[Fact]
	public void EquippedItemChangesTheUnitWhenThePopupCloses()
	{
		Start(Item(ItemID.LightRobe1), Item(ItemID.LightShoes1));
		Player.Command("click PopupCharacter.Open");
		CharacterData data = PopupCharacter.Instance.GetCurrentCharacterData();
		Unit unit = data.allocatedUnit;
		int defence = unit.GetDefence(false);

		Player.Command("click ItemSlot0 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickEquip");
		Assert.Equal(ItemID.LightRobe1, data.itemInfo[(int)EquipmentType.Chest].itemID);
		Assert.Equal(ItemID.None, User.inventoryList[0].itemID);
		// Equipping alone leaves the unit unchanged; the gear takes effect only when the popup
		// closes, as checked below.
		Assert.Equal(defence, unit.GetDefence(false));
		// The shoes are still in cell 1, because taking the robe out of cell 0 does not shift the
		// other cells.
		Player.Command("click ItemSlot1 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickEquip");

		Player.Command("click PopupCharacter.Close");
		// Normal, level 1, factor 0.5, value 10: 1 * 3 * 0.5 * 10 = 15 (Melee units use defence)
		Assert.Equal(defence + 15, unit.GetDefence(false));
		// Evade 0.1% at level 1 and 1 * 3 * 0.5 = 2% from the shoes: the hit rate is 1 - 2.1%
		Assert.Equal(0.979f, unit.evadeRate, 4);
	}

	[Fact]
	public void ButtonsAndSwipesMoveBetweenOwnedCharactersAndStopAtTheEnds()
	{
		// The variable is cleared in finally, so the handheld setting does not reach later tests
		// even if Start throws.
		Environment.SetEnvironmentVariable("UNITY_DEVICE_TYPE", "Handheld");
		try { Start(); }
		finally { Environment.SetEnvironmentVariable("UNITY_DEVICE_TYPE", null); }
		List<CharacterData> owned = Singleton<DataManager>.Instance.GetPurchasedCharacterList();
		// A new user owns three characters, so the indexes below run from 0 to 2.
		Assert.Equal(3, owned.Count);

		// 씬 파일에서처럼 팝업의 뿌리는 켜져 있고 그 Popup만 꺼져 있어도 열린다
		GameObject root = GameObject.Find("/UI Root/Popup/PopupCharacter");
		root.transform.Find("Popup").gameObject.SetActive(false);
		root.SetActive(true);
		Player.Command("click PopupCharacter.Open");
		// Prev at index 0, and the second swipe left at index 2, leave the choice where it was, so
		// the list stops at both ends.
		foreach (var (command, index) in new[] { ("click PopupCharacter.OnClickPrevCharacter", 0),
			("click PopupCharacter.OnClickNextCharacter", 1), ("swipe left", 2), ("swipe left", 2),
			("swipe right", 1), ("click PopupCharacter.OnClickPrevCharacter", 0) })
		{
			Player.Command(command);
			Assert.Same(owned[index], PopupCharacter.Instance.GetCurrentCharacterData());
		}
	}

	// 고른 칸을 강화한다: 10초 뒤의 굴림이 want에 맞도록 난수를 정해 두고, 그 굴림을 돌려준다
	static float Upgrade(Func<float, bool> want)
	{
		Player.Command("click ItemSlot0 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickUpgrade");
		Player.Command("click PopupUpgrade.OnClickUpgrade");
		// Waits 9.5 seconds, just short of the roll, before setting the random state.
		Player.Wait(9.5f);
		float roll;
		int seed = 0;
		// Tries seeds 1, 2, 3 and on until the first Range(0, 100) draw after InitState meets
		// want, then sets that seed again so the game's next draw repeats the same number. This
		// holds only if the game makes no other random draw in between.
		do { UnityEngine.Random.InitState(++seed); roll = UnityEngine.Random.Range(0f, 100f); } while (!want(roll));
		UnityEngine.Random.InitState(seed);
		Player.Wait(1f);
		// Closes the result popup and waits, so the next call starts again from the inventory.
		Player.Command("click PopupDoUpgrade.OnClickClose");
		Player.Wait(1f);
		return roll;
	}

	[Fact]
	public void UpgradeConsumesItsNeedsAndSucceedsByThePercentageOrIsRefused()
	{
		// Normal, level 1: 1 essence, 1 linen, 1 gem each time, 80%
		Start(Item(ItemID.LightHat1), Item(ItemID.Essence1, 2), Item(ItemID.Linen1, 2), Item(ItemID.Gem, 2));
		ItemInfo hat = User.inventoryList[0];

		// A roll of 80 or more fails at the 80% rate. The hat stays at level 1, yet one of each
		// material is still spent, leaving 1 of each from 2.
		Upgrade(roll => roll >= 80f);
		Assert.False(PopupUpgrade.Instance.upgradeSuccess);
		Assert.Equal(1, hat.level);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count(ItemID.Essence1), Count(ItemID.Linen1), Count(ItemID.Gem) });

		Upgrade(roll => roll < 80f);
		Assert.True(PopupUpgrade.Instance.upgradeSuccess);
		Assert.Equal(2, hat.level);
		// The success spends the last essence, linen and gem, so only the hat is left.
		Assert.Single(User.inventoryList.FindAll(i => i.itemID != ItemID.None));

		Player.Command("click ItemSlot0 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickUpgrade");
		Player.Command("click PopupUpgrade.OnClickUpgrade");
		// With nothing left to spend, the upgrade is refused with this message and PopupDoUpgrade
		// never opens.
		Assert.Equal(Locale.Text("You have not enough items for the item upgrade.\r\nDo you want to buy them?"), Inventory.Instance.message.text);
		Assert.False(GameObject.Find("/UI Root/Popup/PopupDoUpgrade").activeSelf);
	}

	[Fact]
	public void TooltipExtractDeleteOpenAndFullInventory()
	{
		Start(Item(ItemID.LightRobe2), Item(ItemID.Sword1), Item(ItemID.Crate1));
		Player.Command("click ItemSlot1 InventoryItemSlot.OnClickItem");
		Assert.Contains("Title: \"Long Sword(1 lv)\"", Player.Screen());
		// The tooltip is gone within 5.5 seconds without any further click.
		Player.Wait(5.5f);
		Assert.DoesNotContain("Long Sword", Player.Screen());

		// Rare: 3 essences in the freed cell
		Player.Command("click ItemSlot0 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickExtract");
		// The robe's cell 0 now holds the essences.
		Assert.Equal(3, User.inventoryList[0].count);
		Assert.Equal(ItemID.Essence1, User.inventoryList[0].itemID);
		Assert.Equal("You got the 3 essences.", Inventory.Instance.message.text);

		// Normal: 1..4 jewels or 10..49 gold
		int gold = User.GetAsset(AssetType.Gold), jewel = User.GetAsset(AssetType.Jewel);
		Player.Command("click ItemSlot1 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickDelete");
		Assert.Equal(ItemID.None, User.inventoryList[1].itemID);
		int gainedGold = User.GetAsset(AssetType.Gold) - gold, gainedJewel = User.GetAsset(AssetType.Jewel) - jewel;
		// Only one kind is given: 10 to 49 gold with no jewels, or 1 to 4 jewels with no gold.
		Assert.True(gainedJewel == 0 ? gainedGold >= 10 && gainedGold < 50 : gainedGold == 0 && gainedJewel >= 1 && gainedJewel < 5);

		// Seeding 5 and drawing gives the item the crate should hold, and seeding 5 again makes
		// the crate's own draw repeat it.
		UnityEngine.Random.InitState(5);
		ItemInfo expected = Singleton<ItemData>.Instance.GetRandomItem();
		UnityEngine.Random.InitState(5);
		Player.Command("click ItemSlot2 InventoryItemSlot.OnClickItem");
		Player.Command("click Inventory.OnClickOpen");
		Assert.Equal(string.Format("You got the 1 {0}.", expected.GetItemName()), Inventory.Instance.message.text);
		// Essence1 already holds 3 from the extract above, so it reaches 4; any other item shows
		// 1.
		Assert.Equal(expected.itemID == ItemID.Essence1 ? 4 : 1, Count(expected.itemID));
		Assert.Equal(0, Count(ItemID.Crate1));

		// Puts a sword in every cell, so no cell is free.
		for (int i = 0; i < User.inventoryList.Count; i++)
			User.inventoryList[i] = Item(ItemID.Sword1);
		Assert.False(Inventory.Instance.AddItem(Item(ItemID.Sword1)));
		Assert.Equal("Inventory is full.\r\nYou have to make a empty item slot to your inventory.", Inventory.Instance.message.text);
	}
}
