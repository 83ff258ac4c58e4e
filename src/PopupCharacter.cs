/*
 * Builds and drives the character inventory popup. Open creates one InventoryCharacter per
 * purchased character in a row and centers the selected one. The prev and next buttons and swipes
 * change selectedIndex, and ButtonUpdate then refreshes the Inventory and character item marks and
 * tweens the row. Init must run first, since it resolves the references the other methods use.
 * Close removes the swipe handler that Open adds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

/// <summary>
/// 캐릭터 인벤토리
/// </summary>
public class PopupCharacter : SingletonMono<PopupCharacter>
{
	private GameObject popupCharacter = null;
	private GameObject characterContainer = null;
	private UIButton btnPrev = null;
	private UIButton btnNext = null;
	public AnimationCurve animationCurve = null;

	// 애니메이션 처리된 인벤토리 유닛 리스트
	// 인벤토리 캐릭터 리스트와는 틀리다
	private List<InventoryCharacter> inventoryCharacterList = new List<InventoryCharacter>();

	// 화면에 현재 보여지고 있는 캐릭터 인덱스(리스트 기준)
	private int selectedIndex = -1;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Every 30th frame, the popup hierarchy is put back on the UI layer.
		if (Time.frameCount % 30 != 0)
		{
			return;
		}

		Util.SetLayer(GameObject.Find("/UI Root/Popup/PopupCharacter").transform, LayerType.UI);
	}

	public void Init()
	{
		popupCharacter = GameObject.Find("/UI Root/Popup/PopupCharacter");
		characterContainer = popupCharacter.transform.Find("Popup/Characters").gameObject;
		btnPrev = popupCharacter.transform.Find("Popup/BtnPrev").gameObject.GetComponent<UIButton>();
		btnNext = popupCharacter.transform.Find("Popup/BtnNext").gameObject.GetComponent<UIButton>();
	}
	
	public bool IsOpen()
	{
		return popupCharacter.transform.Find("Popup").gameObject.activeInHierarchy;
	}

	/// <summary>
	/// 인벤토리 오픈 전에 인벤토리 캐릭터 리스트 셋팅
	/// </summary>
	public void Open()
	{
		// Returning when already open also keeps the swipe handler from being subscribed twice.
		if (IsOpen())
		{
			return;
		}

		ItemTooltip.Instance.DisapearTooltip();
		inventoryCharacterList.Clear();

		GameObject popup = GameObject.Find("/UI Root/Popup/PopupCharacter/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Open, true);

		// 보유중인 캐릭터 목록을 갱신한다
		Util.DestroyChild(characterContainer, false);
		List<CharacterData> characterDataList = Singleton<DataManager>.Instance.GetPurchasedCharacterList();

		// 캐릭터를 생성하여 보여줌
		GameObject pivotObj = null;
		for (int i = 0; i < characterDataList.Count; i++)
		{
			CharacterData characterData = characterDataList[i];
				
			GameObject characterObj = Util.CreateGameObject(GamePrefabType.UI, "InventoryCharacter");
			characterObj.name = "InventoryCharacter" + i.ToString();
			characterObj.transform.parent = characterContainer.transform;
			characterObj.transform.localScale = new Vector3(1f, 1f, 1f);

			// The first character is the pivot. Every later one is anchored to it with a left
			// offset of 341 * i * 2 (682 for i = 1), so moving the pivot moves the whole row.
			if (i == 0)
			{
				pivotObj = characterObj;
			}
			else
			{
				UIWidget widget = characterObj.AddComponent<UIWidget>();
				widget.SetAnchor(pivotObj.transform);
				widget.leftAnchor.SetHorizontal(pivotObj.transform, 341f * i * 2f);
			}

			InventoryCharacter inventoryCharacter = characterObj.GetComponent<InventoryCharacter>();
			inventoryCharacter.SetCharacterData(characterData);

			// 현재 선택된 캐릭터의 오브젝트를 표시
			if (Singleton<DataManager>.Instance.GetSelectedCharacterData() == characterData)
			{
				selectedIndex = i;
			}

			inventoryCharacterList.Add(inventoryCharacter);
		}

		// 표시할 캐릭터를 가운데로 위치를 변경
		inventoryCharacterList[0].transform.localPosition = new Vector3(-selectedIndex * 341f, 0f, 0f);
		ButtonUpdate();

		GetCurrentInventoryCharacter().SetSuitableItems();
		GetCurrentInventoryCharacter().SetUnselectItems();

		DeviceManager.wipeEvent += DeviceManager_wipeEvent;
	}

	void DeviceManager_wipeEvent( SwipeDirection direction )
	{
		if (direction == SwipeDirection.Left)
		{
			OnClickPrevCharacter();
		}else if(direction == SwipeDirection.Right)
		{
			OnClickNextCharacter();
		}
	}
	public void OnClickPrevCharacter()
	{
		if (selectedIndex > 0)
		{
			selectedIndex--;
			ButtonUpdate();
			ItemTooltip.Instance.DisapearTooltip();
		}
	}

	public void OnClickNextCharacter()
	{
		if (selectedIndex + 1 < inventoryCharacterList.Count)
		{
			selectedIndex++;
			ButtonUpdate();
			ItemTooltip.Instance.DisapearTooltip();
		}
	}

	private void ButtonUpdate()
	{
		btnPrev.gameObject.SetActive(false);
		btnNext.gameObject.SetActive(false);

		Inventory.Instance.SetSuitableItems();
		Inventory.Instance.SetButtonsDisable();

		// The current character's marks are cleared. Then either the items suiting the selected
		// inventory slot are highlighted or, with no slot selected, SetSuitableItems runs.
		GetCurrentInventoryCharacter().SetUnselectItems();

		if (Inventory.Instance.selectedSlot != null)
		{
			GetCurrentInventoryCharacter().SelectSuitableItem(Inventory.Instance.selectedSlot.GetItem());
		}
		else
		{
			GetCurrentInventoryCharacter().SetSuitableItems();
		}

		// Only the entry at selectedIndex acts. Prev shows unless it is the first and next shows
		// unless it is the last, so with three characters and index 2 only prev is visible.
		for (int i = 0; i < inventoryCharacterList.Count; i++)
		{
			if (i == selectedIndex)
			{
				if (i > 0)
				{
					btnPrev.gameObject.SetActive(true);
				}
				if (i < inventoryCharacterList.Count - 1)
				{
					btnNext.gameObject.SetActive(true);
				}

				StartCoroutine(coShowCharacter());
			}
		}
	}

	private IEnumerator coShowCharacter()
	{
		Vector3 destPos = new Vector3(-selectedIndex * 341f, 0f, 0f);
		GameObject pivot = inventoryCharacterList[0].gameObject;
		// Tweens the pivot, and the row anchored to it, over 0.4 seconds using animationCurve; the
		// single yield only makes this a coroutine.
		TweenPosition tween = TweenPosition.Begin(pivot, 0.4f, destPos);
		tween.animationCurve = animationCurve;

		yield return null;
	}

	public CharacterData GetCurrentCharacterData()
	{
		if (selectedIndex == -1)
		{
			return null;
		}

		if (selectedIndex > (inventoryCharacterList.Count - 1))
		{
			return null;
		}

		return inventoryCharacterList[selectedIndex].GetCharacterData();
	}

	public InventoryCharacter GetCurrentInventoryCharacter()
	{
		if (selectedIndex == -1)
		{
			return null;
		}

		if (selectedIndex > (inventoryCharacterList.Count - 1))
		{
			return null;
		}

		return inventoryCharacterList[selectedIndex];
	}

	public void Close()
	{
		Inventory.Instance.ResetButtons();
		UnitManager.Instance.UpdateUnitsData();
		ItemTooltip.Instance.DisapearTooltip();
		Inventory.Instance.SetSuitableItems();
		GameManager.Instance.SetPausePlayBattle(false);
		
		// With -1, GetCurrentCharacterData and GetCurrentInventoryCharacter return null until the
		// next Open.
		selectedIndex = -1;

		DeviceManager.wipeEvent -= DeviceManager_wipeEvent;

		GameObject popup = GameObject.Find("/UI Root/Popup/PopupCharacter/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Close, true);
	}
}
