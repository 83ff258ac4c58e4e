/*
 * Shows a timed tooltip for an item near a world position. ShowTooltip colors the title by
 * quality, picks one of four sides from the position, fills the title and content, then sizes the
 * frame from the longer text. Update hides the tooltip after it has been visible for duration
 * seconds, and each ShowTooltip call restarts that timer.
 */
using UnityEngine;

public class ItemTooltip : SingletonMono<ItemTooltip>
{
	public GameObject tooltip = null;
	public UIWidget frame = null;

	public UILabel title = null;
	public UILabel content = null;

	public GameObject left = null;
	public GameObject right = null;
	public GameObject up = null;
	public GameObject down = null;

    
	private float duration = 5f;
	private float sumTime = 0f;
	private object caller = null;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (tooltip.activeSelf)
		{
			// ShowTooltip resets sumTime to 0, so the tooltip stays up 5 seconds after the last
			// show.
			if (sumTime < duration)
			{
				sumTime += Time.deltaTime;
			}
			else
			{
				tooltip.SetActive(false);
			}
		}
	}

	private int GetContentHeight()
	{
		// 줄바꿈 수만큼 곱해준다
		int height = (Util.GetLineCount(content.text) + 1) * content.height;
		return height;
	}

	public void ShowTooltip(Vector3 pos, ItemInfo itemInfo, object caller, float offsetFactor = 1f)
	{
		this.caller = caller;

		// An item with ItemID.None hides the tooltip instead of showing it.
		if (itemInfo.itemID == ItemID.None)
		{
			DisapearTooltip();
			return;
		}

		sumTime = 0;
		tooltip.SetActive(true);
		// The width is zeroed while the text changes, then set again at the end from GetTextWidth.
		frame.width = 0;
		switch (itemInfo.itemQuality)
		{
			case ItemQuality.Normal:
				title.color = new Color(1f, 1f, 1f);
				break;
			case ItemQuality.Rare:
				title.color = new Color(0f, 1f, 0f);
				break;
			case ItemQuality.Epic:
				title.color = new Color(1f, 0f, 1f);
				break;
			case ItemQuality.Legend:
				title.color = new Color(1f, 0f, 0f);
				break;
		}

		// 툴팁 위치 결정
		SetTooltipPos(pos, offsetFactor);

		// 타이틀 결정
		title.text = string.Format("{0}({1})", itemInfo.GetItemName(), itemInfo.GetCountText());

		// 내용 출력
		content.text = itemInfo.GetTooltip(false);

		// 프레임 크기 결정
		frame.width = GetTextWidth();
	}

	public void DisapearTooltip()
	{
		tooltip.SetActive(false);
	}

	/**
	 * 길이가 제일 긴 텍스트 기준으로 프레임 길이 잰다
	 */
	private int GetTextWidth()
	{
		// Each measured length is multiplied by 7, and the larger one is rounded to the width; for
		// lengths 10 and 12 the frame becomes 84.
		float titleLength = Util.GetTextLength(title.text) * 7;
		float contentLength = Util.GetTextLength(content.text) * 7;

		if (titleLength  > contentLength)
		{
			return Mathf.RoundToInt(titleLength);
		}

		return Mathf.RoundToInt(contentLength);
	}

	//--------------------------------
	// 툴팁 위치 조정
	//--------------------------------
	private void SetTooltipPos(Vector3 pos, float offsetFactor)
	{
		TooltipDirection dir = TooltipDirection.Left;

		// An x below -13.5 puts the tooltip on the Left and an x above -11.7 puts it on the Right.
		// Between those, a y below -3.3 chooses Down, otherwise Up. For example, x = -14 with
		// offsetFactor 1 becomes -13.3.
		if (pos.x < -13.5f)
		{
			// 좌
			dir = TooltipDirection.Left;
			pos.x += 0.7f * offsetFactor;
			frame.pivot = UIWidget.Pivot.Left;
		}
		else if (pos.x > -11.7f)
		{
			// 우
			dir = TooltipDirection.Right;
			pos.x -= 0.35f * offsetFactor;
			frame.pivot = UIWidget.Pivot.Right;
		}
		else if (pos.y < -3.3f)
		{
			// 하
			dir = TooltipDirection.Down;

			// UI_Camera_Popup로 오픈한 건 offset을 덜 줌
			if (offsetFactor == 1f)
			{
				pos.x += 0.21f;
				pos.y += 0.7f;
			}
			else
			{
				pos.x -= 0.07f;
				pos.y += 0.8f;
			}
			frame.pivot = UIWidget.Pivot.Center;
		}
		else
		{
			// 상
			dir = TooltipDirection.Up;

			// UI_Camera_Popup로 오픈한 건 offset을 덜 줌
			if (offsetFactor == 1f)
			{
				pos.x += 0.21f;
				pos.y -= 0.7f;
			}
			else
			{
				pos.x -= 0.07f;
				pos.y -= 0.8f;
			}
			frame.pivot = UIWidget.Pivot.Center;
		}

		SetActiveArrow(dir);

		tooltip.transform.position = pos;
	}

	/**
	 * 툴팁 프레임 아래에 붙는 화살표 4방향
	 */
	private void SetActiveArrow(TooltipDirection dir)
	{
		left.SetActive(false);
		right.SetActive(false);
		up.SetActive(false);
		down.SetActive(false);

		switch (dir)
		{
			case TooltipDirection.Left:
				left.SetActive(true);
				break;
			case TooltipDirection.Right:
				right.SetActive(true);
				break;
			case TooltipDirection.Up:
				up.SetActive(true);
				break;
			case TooltipDirection.Down:
				down.SetActive(true);
				break;
		}
	}
}
