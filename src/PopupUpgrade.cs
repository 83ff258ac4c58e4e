using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 아이템 강화 팝업 (필요 재료와 성공 확률)
/// </summary>
public class PopupUpgrade : SingletonMono<PopupUpgrade>
{
	const string POPUP = "/UI Root/Popup/PopupUpgrade/Popup";

	public bool upgradeSuccess;
	public UILabel content;

	InventoryItemSlot slot;
	ItemInfo item;

	void Awake()
	{
		transform.Find("Upgrade").GetComponentInChildren<UILabel>().text = Locale.Text("Upgrade");
	}

	static List<ItemInfo> Items { get { return Singleton<DataManager>.Instance.userData.inventoryList; } }

	// 정수, 재료, 강화석과 각각 필요한 수
	(ItemID id, int count)[] Needs()
	{
		return new[] {
			(item.GetNeedEssenceItemID(), item.GetNeedEssenceCount()),
			(item.GetNeedMaterialItemID(), item.GetNeedMeterialCount()),
			(item.GetNeedStoneItemID(), 1) };
	}

	static int Have(ItemID id)
	{
		return Items.Where(i => i.itemID == id).Sum(i => i.count);
	}

	/// <summary>
	/// 슬롯의 장비에 필요한 재료(가진 수/필요한 수)와 성공 확률을 보여준다
	/// </summary>
	public void Show(InventoryItemSlot slot)
	{
		this.slot = slot;
		item = slot.GetItem();
		string text = string.Empty;
		foreach (var need in Needs())
			text += string.Format("{0} {1}/{2}\n", Singleton<ItemData>.Instance.GetItem(need.id).GetItemName(), Have(need.id), need.count);
		content.text = text + string.Format("{0}: {1:F0}%", Locale.Text("Success"), item.GetBaseUpgradeSuccessPercentage());
		UIManager.Instance.PopupAnimation(GameObject.Find(POPUP), PopupAnimationType.Open, 0f);
	}

	// 재료가 모자라면 거절, 있으면 강화 진행 팝업 (10초 뒤 ExecuteUpgrade)
	public void OnClickUpgrade()
	{
		if (Needs().Any(need => Have(need.id) < need.count))
		{
			Inventory.Instance.message.text = Locale.Text("You have not enough items for the item upgrade.\r\nDo you want to buy them?");
			return;
		}
		OnClickClose();
		PopupDoUpgrade.Instance.Show(item);
	}

	public void OnClickClose()
	{
		UIManager.Instance.PopupAnimation(GameObject.Find(POPUP), PopupAnimationType.Close, 0f);
	}

	/// <summary>
	/// 재료를 앞 칸부터 소모하고 (빈 묶음은 빈 칸), 성공 확률로 굴려 성공하면 슬롯의 아이템을 강화한다
	/// </summary>
	public void ExecuteUpgrade()
	{
		foreach (var need in Needs())
		{
			int remain = need.count;
			for (int i = 0; i < Items.Count && remain > 0; i++)
			{
				if (Items[i].itemID != need.id)
					continue;
				remain = Items[i].Consume(remain);
				if (Items[i].count == 0)
					Items[i] = new ItemInfo();
			}
		}

		upgradeSuccess = Random.Range(0f, 100f) < item.GetBaseUpgradeSuccessPercentage();
		if (upgradeSuccess)
			slot.DoUpgrade();
		Singleton<DataManager>.Instance.userData.SetNeedToSave();
	}
}
