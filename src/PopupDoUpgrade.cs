/*
 * Fills a progress bar over duration seconds, then runs PopupUpgrade.ExecuteUpgrade once and shows
 * whether it succeeded. Show resets this state and keeps the button disabled until then.
 */
using UnityEngine;

/**
 * 아이템 강화 확인 팝업
 */
public class PopupDoUpgrade : SingletonMono<PopupDoUpgrade>
{
	public UILabel content = null;
	public GameObject progrssContainer = null;
	public UIProgressBar progress = null;
	public UIButton button = null;

	private float duration = 10f;
	private float sumtime = 0f;
	private bool overTime = false;
	private bool isOpen = false;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (!isOpen)
		{
			return;
		}

		// After 5 of the 10 seconds, the bar reads 0.5. overTime keeps the upgrade from running
		// again on later frames.
		if (sumtime < duration)
		{
			sumtime += Time.deltaTime;
			progress.value = sumtime / duration;
		}
		else if (!overTime)
		{
			overTime = true;
			button.isEnabled = true;

			// 완료한 후에 강화 실행
			progrssContainer.SetActive(false);
			content.gameObject.SetActive(true);
			PopupUpgrade.Instance.ExecuteUpgrade();

			if (PopupUpgrade.Instance.upgradeSuccess)
			{
				content.text = Locale.Text("The item upgrade was successful.");
			}
			else
			{
				content.text = Locale.Text("The item upgrade was failed.");
			}
		}
	}

	public void Show(ItemInfo item)
	{
		isOpen = true;
		overTime = false;
		button.isEnabled = false;

		progrssContainer.SetActive(true);
		content.gameObject.SetActive(false);
		progress.value = 0f;
		sumtime = 0f;

		GameObject popup = GameObject.Find("/UI Root/Popup/PopupDoUpgrade/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Open, 0f);
	}

	public void OnClickClose()
	{
		// Clearing isOpen stops Update until the next Show, and Inventory.SetItemUpgrade is called
		// on every close.
		isOpen = false;

		GameObject popup = GameObject.Find("/UI Root/Popup/PopupDoUpgrade/Popup");
		UIManager.Instance.PopupAnimation(popup, PopupAnimationType.Close, 0f);
		Inventory.Instance.SetItemUpgrade();
	}
}
