using UnityEngine;

/// <summary>
/// PvP 메뉴의 항목 하나 (3:3, 5:5, 8:8), 검색 버튼을 가진다
/// </summary>
public class PvPMenuItem : MonoBehaviour
{
	public PvPType pvpType;
	public UILabel buttonLabel;
	public UIButton button;
	// PvP 메뉴의 안내 글 (모자란 유닛, 상대 없음)
	public UILabel message;

	int loadedImages;

	void Start()
	{
		buttonLabel.text = Locale.Text("Search");
	}

	// 검색 버튼: 팀이 모자라면 안내만, 아니면 전투를 멈추고 서버에 상대를 찾는다
	public void OnClickSearch()
	{
		GameManager gm = SingletonMono<GameManager>.Instance;
		DataManager data = Singleton<DataManager>.Instance;
		UIManager ui = SingletonMono<UIManager>.Instance;
		if (gm.searchingOpponent || gm.isPvPMode || gm.isGameOver)
			return;
		ui.lastItem = this;
		int need = data.GetNeedPvPUnitCount(pvpType);
		if (data.GetSlotUnitCount() < Mathf.Max(1, need))
		{
			message.text = Locale.Text(need == 0 ? "You should assign on the slot at least one more unit."
				: "The fewer units placed in the unit slot.\r\n* Require " + need + " or more units.");
			return;
		}
		message.text = string.Empty;
		ui.opponentName.text = string.Empty;
		gm.SearchingOpponent();
		ui.SetPvPButtonsEnable(false);
		buttonLabel.text = Locale.Text("Searching");
		gm.pvpType = pvpType;
		WWWManager.opponentFoundEvent += OnOpponentFound;
		SingletonMono<WWWManager>.Instance.GetOpponent(pvpType);
	}

	// 상대가 없으면 안내하고 되돌린다, 있으면 두 초상화를 받은 뒤 PvP를 시작한다
	void OnOpponentFound(UserData opponent)
	{
		WWWManager.opponentFoundEvent -= OnOpponentFound;
		if (opponent == null)
		{
			message.text = Locale.Text("We couldn't find a suitable opponent.");
			buttonLabel.text = Locale.Text("Search");
			SingletonMono<UIManager>.Instance.SetPvPButtonsEnable();
			EndSearch();
			return;
		}
		Singleton<DataManager>.Instance.opponentUserData = opponent;
		loadedImages = 0;
		WWWManager.loadImageEvent += OnLoadImage;
		SingletonMono<WWWManager>.Instance.LoadImage(Singleton<DataManager>.Instance.userData.userPortrait, true);
		SingletonMono<WWWManager>.Instance.LoadImage(opponent.userPortrait, false);
	}

	void OnLoadImage()
	{
		if (++loadedImages < 2)
			return;
		WWWManager.loadImageEvent -= OnLoadImage;
		GameManager gm = SingletonMono<GameManager>.Instance;
		gm.SetPvPMode(true);
		gm.StartPvP();
		SingletonMono<UIManager>.Instance.dailyQuest.SetActive(false);
		EndSearch();
	}

	// 검색이 끝났다: 전투를 다시 돌린다 (searchingOpponent가 풀려야 재개된다)
	static void EndSearch()
	{
		SingletonMono<GameManager>.Instance.searchingOpponent = false;
		SingletonMono<GameManager>.Instance.SetPausePlayBattle(false);
	}
}
