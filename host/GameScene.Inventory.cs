// Stand-in for the game scene file (scene 1), inventory part: the inventory view and its menu, the item
// tooltip, the character equipment popup, the item upgrade popups, and the "InventoryItemSlot" and
// "InventoryCharacter" UI prefabs.
using UnityEngine;

public static partial class GameScene
{
	/// <summary>
	/// Registers the two UI prefab factories, then wires the inventory view, tooltip and popups.
	/// SceneBuilder.Add reuses a component that already exists on a path, so repeated paths share
	/// objects and components.
	/// </summary>
	static partial void BuildInventory()
	{
		// The factory methods themselves are registered, so each load of these names builds a
		// fresh object.
		Resources.RegisterPrefab("UI/InventoryItemSlot", ItemSlotPrefab);
		Resources.RegisterPrefab("UI/InventoryCharacter", InventoryCharacterPrefab);

		const string view = "UI Root/InventoryView/";
		// Inventory and UIScrollView land on the same view object, because both Add calls resolve
		// the same path.
		Inventory inventory = SceneBuilder.Add<Inventory>(view);
		SceneBuilder.Add<UIScrollView>(view);
		// Button returns the object carrying both the UIButton and the label, so later code can
		// fetch either component from it.
		inventory.btnEquip = Button(view + "Menu/Equip", "Equip");
		inventory.btnUpgrade = Button(view + "Menu/Upgrade", "Upgrade Item");
		inventory.btnExtract = Button(view + "Menu/Extract", "Extract Magic");
		inventory.btnDelete = Button(view + "Menu/Delete", "Delete");
		inventory.btnOpen = Button(view + "Menu/Open", "Open");
		inventory.message = SceneBuilder.Label(view + "Message");

		const string tip = "UI Root/ItemTooltip/Tooltip/";
		ItemTooltip tooltip = SceneBuilder.Add<ItemTooltip>("UI Root/ItemTooltip");
		tooltip.frame = SceneBuilder.Add<UIWidget>(tip + "Frame");
		tooltip.title = SceneBuilder.Label(tip + "Title");
		tooltip.content = SceneBuilder.Label(tip + "Content");
		tooltip.left = SceneBuilder.Inactive(tip + "Left");
		tooltip.right = SceneBuilder.Inactive(tip + "Right");
		tooltip.up = SceneBuilder.Inactive(tip + "Up");
		tooltip.down = SceneBuilder.Inactive(tip + "Down");
		// The whole tooltip starts hidden, and its four direction arrows are hidden on their own
		// as well. The trailing slash is trimmed by Make, so this is the Tooltip object.
		tooltip.tooltip = SceneBuilder.Inactive(tip);

		const string character = "UI Root/Popup/PopupCharacter/";
		SceneBuilder.Add<PopupCharacter>(character);
		SceneBuilder.Make(character + "Popup/Characters");
		Button(character + "Popup/BtnPrev", "<");
		Button(character + "Popup/BtnNext", ">");
		SceneBuilder.Inactive(character);

		const string upgrade = "UI Root/Popup/PopupUpgrade/";
		// Deactivated before PopupUpgrade is added, like the confirm popup, so its Awake can see
		// content once the popup first opens.
		SceneBuilder.Inactive(upgrade);
		SceneBuilder.Add<PopupUpgrade>(upgrade + "Popup").content = SceneBuilder.Label(upgrade + "Popup/Content");
		Button(upgrade + "Popup/Upgrade", "Upgrade");

		const string doUpgrade = "UI Root/Popup/PopupDoUpgrade/";
		PopupDoUpgrade popup = SceneBuilder.Add<PopupDoUpgrade>(doUpgrade + "Popup");
		popup.content = SceneBuilder.Label(doUpgrade + "Popup/Content");
		popup.progrssContainer = SceneBuilder.Make(doUpgrade + "Popup/Progress");
		popup.progress = SceneBuilder.Add<UIProgressBar>(doUpgrade + "Popup/Progress/Bar");
		// GetComponent works because Button put the UIButton on the same object as the "Close"
		// label.
		popup.button = Button(doUpgrade + "Popup/Close", "Close").GetComponent<UIButton>();
		SceneBuilder.Inactive(doUpgrade);
	}

	// 버튼과 그 글 (메뉴는 아이템을 고르기 전에는 숨겨져 있다)
	static GameObject Button(string path, string text)
	{
		// The object at path holds the button and its caption together.
		SceneBuilder.Add<UIButton>(path);
		return SceneBuilder.Label(path, text).gameObject;
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// Passing false keeps the new child's local position, rotation and scale at their defaults
		// under the parent.
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	// 꺼져 있는 표시 그림 (선택 테두리 등)
	static GameObject Marker(GameObject parent, string name)
	{
		GameObject go = Child(parent, name);
		// The sprite name is the object name, so "Selected" shows the "Selected" sprite.
		go.AddComponent<UISprite>().spriteName = name;
		go.SetActive(false);
		return go;
	}

	// 인벤토리 칸 하나: 칸 틀(버튼), 아이템 그림, 개수, 선택 테두리, 맞지 않는 아이템 표시
	static GameObject ItemSlotPrefab()
	{
		GameObject go = new GameObject("InventoryItemSlot");
		InventoryItemSlot slot = go.AddComponent<InventoryItemSlot>();
		// Box carries the frame sprite and the button, so clicks on the frame reach the slot.
		slot.slotBox = Child(go, "Box");
		slot.slotBoxSprite = slot.slotBox.AddComponent<UISprite>();
		slot.slotBoxButton = slot.slotBox.AddComponent<UIButton>();
		slot.slotItem = Child(go, "Item");
		slot.itemSprite = slot.slotItem.AddComponent<UISprite>();
		slot.itemCount = Child(go, "Count");
		slot.itemCountLabel = slot.itemCount.AddComponent<UILabel>();
		slot.selectBorder = Marker(go, "Selected");
		slot.suitable = Marker(go, "Unsuitable");
		return go;
	}

	// 캐릭터 하나: 이름과 장비 종류마다 칸 (칸마다 Selected, Suitable 표시)
	static GameObject InventoryCharacterPrefab()
	{
		GameObject go = new GameObject("InventoryCharacter");
		InventoryCharacter character = go.AddComponent<InventoryCharacter>();
		character.nameLabel = Child(go, "Name").AddComponent<UILabel>();
		// One entry per EquipmentType value (11 in all). Index 0, None, is never filled, so
		// slots[(int)type] lines up; for example, slots[1] is the "Weapon" child.
		character.slots = new UISprite[System.Enum.GetValues(typeof(EquipmentType)).Length];
		for (int i = 1; i < character.slots.Length; i++)
		{
			character.slots[i] = Child(go, ((EquipmentType)i).ToString()).AddComponent<UISprite>();
			// Both markers hang under the slot's own object, so they move and hide with that slot.
			Marker(character.slots[i].gameObject, "Selected");
			Marker(character.slots[i].gameObject, "Suitable");
		}
		return go;
	}
}
