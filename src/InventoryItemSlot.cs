/*
 * Represents one inventory slot. SetItem stores an ItemInfo and shows either an empty slot or the
 * item's sprite and count. The slot notifies the Inventory, PopupCharacter and ItemTooltip
 * singletons when it is clicked, emptied or upgraded. GetItem goes by the empty flag, not by the
 * stored ItemInfo.
 */
using UnityEngine;

public class InventoryItemSlot : MonoBehaviour {

	public GameObject slotBox = null;
	public GameObject slotItem = null;

	public UISprite itemSprite = null;
	public UISprite slotBoxSprite = null;
	public UIButton slotBoxButton = null;

	public GameObject itemCount = null;
	public UILabel itemCountLabel = null;
	public GameObject selectBorder = null;
	public GameObject suitable = null;

	private bool isEmpty = true;
	private ItemInfo itemInfo = null;
	private UIDragScrollView scroll = null;
	public int slotIndex = 0;

	// Use this for initialization
	void Start () {
		// 서브의 감도를 높이기 위해
		scroll = slotBox.AddComponent<UIDragScrollView>();
		// Dragging on a slot scrolls the InventoryView scroll view; the path must exist when Start
		// runs.
		scroll.scrollView = GameObject.Find("/UI Root/InventoryView").gameObject.GetComponent<UIScrollView>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetItem(ItemInfo item)
	{
		itemInfo = item;

		if (item.itemID == ItemID.None)
		{
			// 표시할 아이템이 없다
			SetEmpty(true);
		}
		else
		{
			SetEmpty(false);
			itemSprite.spriteName = item.sprite;

			// The count is hidden only for a level-1 accessory, but the label text is set for
			// every item.
			if ((item.itemType == ItemType.Accessory) && (item.level == 1))
			{
				itemCount.SetActive(false);
			}
			else
			{
				itemCount.SetActive(true);
			}

			itemCountLabel.text = item.GetItemCount().ToString();
		}
	}

	public ItemInfo GetItem()
	{
		// An emptied slot keeps its old itemInfo, so the flag is checked and null is returned
		// instead.
		if (IsEmpty()) { return null; }
		return itemInfo;
	}

	public void DoUpgrade()
	{
		itemInfo.DoUpgrade();
		itemCountLabel.text = itemInfo.GetItemCount().ToString();
		itemCount.SetActive(true);

		ItemTooltip.Instance.ShowTooltip(transform.position, itemInfo, this);
	}

	public void IncreaseItem()
	{
		itemInfo.IncreaseItemCount();
		itemCountLabel.text = itemInfo.GetItemCount().ToString();
	}

	public bool IsEmpty()
	{
		return isEmpty;
	}

	public void SetEmpty(bool empty)
	{
		isEmpty = empty;

		// 비었음, 안비었음 표시를 하기 위함
		if (isEmpty)
		{
			// When a slot empties with the character popup open, that character's suitable-item
			// marks are recomputed.
			if (PopupCharacter.Instance.IsOpen())
			{
				PopupCharacter.Instance.GetCurrentInventoryCharacter().SetSuitableItems();
			}

			ItemTooltip.Instance.DisapearTooltip();
			itemCount.SetActive(false);
			slotBox.SetActive(false);
			slotItem.SetActive(false);
		}
		else
		{
			slotBox.SetActive(true);
			slotItem.SetActive(true);
		}
	}

	public void OnClickItem()
	{
		// Inventory suitability is refreshed before this slot is selected. With the character
		// popup open, that character's marks are cleared and the items suiting this item are
		// highlighted.
		Inventory.Instance.SetSuitableItems();
		Inventory.Instance.SetSelectSlot(this);
		Inventory.Instance.UpdateMenuButton(this, itemInfo);

		if (PopupCharacter.Instance.IsOpen())
		{
			PopupCharacter.Instance.GetCurrentInventoryCharacter().SetUnselectItems();
			PopupCharacter.Instance.GetCurrentInventoryCharacter().SelectSuitableItem(itemInfo);
		}

		ItemTooltip.Instance.ShowTooltip(transform.position, itemInfo, this);
	}

	public void SetSelect(bool select)
	{
		if (select)
		{
			selectBorder.SetActive(true);
		}
		else
		{
			selectBorder.SetActive(false);
		}
	}

	public void SetSuitable(bool isSuitable)
	{
		if (isSuitable)
		{
			// The suitable object is shown when isSuitable is false and hidden when it is true.
			suitable.SetActive(false);
		}
		else
		{
			suitable.SetActive(true);
		}
	}
}
