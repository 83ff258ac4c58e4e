using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MiscTests : GameTest
{
	static DataManager Data { get { return Singleton<DataManager>.Instance; } }

	static bool IsOpen(string popup)
	{
		// Reads activeSelf, so a popup counts as open only when its own object is active.
		return GameObject.Find("UI Root/Popup/" + popup).activeSelf;
	}

	static string ConfirmText()
	{
		// Fails the test when no confirm popup is showing, so callers need no check of their own.
		Assert.True(IsOpen("PopupConfirm"));
		return GameObject.Find("UI Root/Popup/PopupConfirm/Popup/Message").GetComponent<UILabel>().text;
	}

	List<Dictionary<string, string>> Logs(string mode)
	{
		// Filters while holding the list's lock and returns the new list from FindAll, so later
		// log entries do not change the result.
		lock (server.Logs)
			return server.Logs.FindAll(l => l["Mode"] == mode);
	}

	[Fact]
	public void BackKeyClosesTopPopupOrOffersToQuitAndConfirmQuitsAfterSaving()
	{
		StartToGameScene();
		Player.Command("click PopupContact.Show");
		// While a popup is open, Escape closes that popup instead of offering to quit.
		Player.Command("key Escape");
		Player.Wait(0.5f);
		Assert.False(IsOpen("PopupContact"));
		Assert.False(Engine.quitRequested);

		Data.IncreaseAsset(AssetType.Jewel, 7, AssetGainReason.AD1View);
		int jewel = Data.GetAsset(AssetType.Jewel);
		Player.Command("key Escape");
		Assert.Equal("Do you want to quit?", ConfirmText());
		// The quit question pauses the battle, so the jewel count read above cannot grow before it
		// is saved.
		Assert.True(GameManager.Instance.isPauseBattle);

		Player.Command("click ConfirmPopup.OnClickConfirm");
		Player.Wait(3);
		Assert.True(Engine.quitRequested);
		// The 3 seconds let the quit save the jewels to the server before it quits.
		Assert.Equal(jewel.ToString(), server.GetUser(Data.GetUserID())["Jewel"]);

		// 다음 시작은 저장된 것을 불러온다 (타이틀에서, 전투가 보석을 더하기 전에)
		StartGame();
		Player.Wait(3);
		Assert.True(Data.userData.loadComplete);
		Assert.Equal(jewel, Data.GetAsset(AssetType.Jewel));
	}

	[Fact]
	public void ContactFormSendsWhatWasTypedAndRemembersTheEmail()
	{
		StartToGameScene();
		Player.Command("click PopupContact.Show");
		Player.Command("type PopupContact.emailInput a@b.c");
		Player.Command("type PopupContact.contentInput It crashed");
		Player.Command("click PopupContact.Send");

		var log = Assert.Single(Logs("SendContact"));
		Assert.Equal("a@b.c", log["EMail"]);
		Assert.Equal("It crashed", log["Content"]);
		// No kind was chosen, so the form sends the default kind.
		Assert.Equal("General question", log["Kind"]);
		Assert.Equal("We will respond within 24 hours.", ConfirmText());
		Player.Command("click ConfirmPopup.OnClickConfirm");
		Player.Wait(0.5f);
		Assert.False(IsOpen("PopupContact"));

		Player.Command("click PopupContact.Show");
		// Reopening the form shows the last email that was sent.
		Assert.Equal("a@b.c", PopupContact.Instance.email.text);
	}

	[Fact]
	public void UnpaidPurchaseIsLoggedPaidOneGivesJewelsOrBuff()
	{
		StartToGameScene();
		int jewel = Data.GetAsset(AssetType.Jewel);
		Player.Command("click UIAPManager.DoPurchase " + Global.JEWEL100);
		Assert.Equal(jewel, Data.GetAsset(AssetType.Jewel));
		// The declined purchase gives nothing and is logged once with this state.
		Assert.Equal("Failed:PaymentDeclined", Assert.Single(Logs("PurchaseLog"))["PurchaseState"]);

		UnityPurchasing.ProcessTestPurchase(Global.JEWEL1000);
		Player.Wait(0.1f);
		// JEWEL1000 gives 1050 jewels.
		Assert.Equal(jewel + 1050, Data.GetAsset(AssetType.Jewel));
		Assert.Equal("You have purchased the 1050 jewels.", ConfirmText());
		Player.Command("click ConfirmPopup.OnClickConfirm");

		// 게임 속도 버프: 같은 종류를 또 사면 늘어난다 (2 + 6시간), 끝나면 지우고 속도 1
		List<StoreItem> items = Data.userData.storeItemList;
		UnityPurchasing.ProcessTestPurchase(Global.SPEED1);
		Player.Wait(0.1f);
		Assert.Equal("The item purchase was successfully.", ConfirmText());
		Assert.Equal(2f, GameManager.Instance.gameSpeed);
		// A positive itemNo is the number the server gave the buff.
		Assert.True(items[0].itemNo > 0);
		UnityPurchasing.ProcessTestPurchase(Global.SPEED2);
		Player.Wait(0.1f);
		// The second speed buff extends the first entry instead of adding a new one.
		Assert.Single(items);
		// The finish date lies 8 hours ahead. GetDiffSec is negative for a future date here, so it
		// is negated, and 60 seconds of slack cover the time since the purchase.
		Assert.InRange(-Util.GetDiffSec(items[0].finishDate), 8 * 3600 - 60, 8 * 3600);
		// With a finish date in the past, the game removes the buff on its next frame.
		items[0].finishDate = "2000-01-01 00:00:00";
		Player.Wait(0.1f);
		Assert.Empty(items);
		Assert.Equal(1f, GameManager.Instance.gameSpeed);

		// 자동 재시작 버프는 자동 재시작을 켜 둔다
		Data.SetAutoRestart();
		// A new user starts with auto restart on, and this call leaves it off, so the buff has to
		// turn it back on.
		Assert.False(Data.IsAutoRestart());
		UnityPurchasing.ProcessTestPurchase(Global.AUTO1);
		Player.Wait(0.1f);
		Assert.True(Data.IsAutoRestart());

		// 서버에 닿지 못한 버프는 번호 없이 남고, 그 응답을 읽다가 예외가 나지 않는다
		server.Stop();
		// Console output goes to a StringWriter and is put back in finally, even if the purchase
		// throws.
		TextWriter stdout = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { UnityPurchasing.ProcessTestPurchase(Global.SPEED1); Player.Wait(0.1f); }
		finally { Console.SetOut(stdout); }
		// The AUTO1 buff sits at index 0, so this SPEED1 buff is at index 1; with the server
		// stopped it keeps itemNo 0.
		Assert.Equal(0, items[1].itemNo);
		// "[Exception]" would show in the output if reading the failed reply had thrown.
		Assert.DoesNotContain("[Exception]", output.ToString());
	}

	[Fact]
	public void ConfirmShownAgainWhileTheLastOneClosesStaysOpen()
	{
		StartToGameScene();
		UnityPurchasing.ProcessTestPurchase(Global.JEWEL100);
		Player.Wait(0.1f);
		// The second purchase below shows a confirm while this one is still closing.
		Player.Command("click ConfirmPopup.OnClickConfirm");
		UnityPurchasing.ProcessTestPurchase(Global.JEWEL100);
		Player.Wait(1);
		// After 1 second the new message must still be showing, not closed by the earlier close.
		Assert.True(IsOpen("PopupConfirm"));
	}

	[Fact]
	public void RewardedAdGivesItsRewardAndIsLogged()
	{
		StartToGameScene();
		int jewel = Data.GetAsset(AssetType.Jewel), gold = Data.GetAsset(AssetType.Gold);
		Player.Command("click AdsManager.ShowRewardedAd Jewel");
		Player.Command("click AdsManager.ShowRewardedAd Gold");
		Assert.Equal(jewel + 30, Data.GetAsset(AssetType.Jewel));
		Assert.Equal(gold + 300, Data.GetAsset(AssetType.Gold));
		// The ads are logged in the order they were shown.
		Assert.Equal(new[] { "Jewel", "Gold" }, Logs("ADLog").ConvertAll(l => l["Type"]));
	}

	[Fact]
	public void StageClearsCountOnFromTheBoardScoreAndAfterLogoutTheLoginRequiredPopupShows()
	{
		// 보드에 이미 7이 있으면 클리어마다 그 뒤로 센다
		StartGame();
		Player.Wait(1);
		// Posts 7 to the board after 1 second, before the game scene loads.
		Social.ReportScore(7, Global.leaderboard_stage_clear_ranking2, null);
		Player.Wait(9);
		GameManager.Instance.SetPausePlayBattle(true);
		GameManager.Instance.ClearStage();
		// The check runs inside the LoadScores callback. The board must hold 7 plus stage - 1, one
		// for each stage cleared since stage 1; at stage 3 that is 9.
		Social.LoadScores(Global.leaderboard_stage_clear_ranking2, scores => Assert.Equal(7 + GameManager.Instance.stage - 1, scores[0].value));

		Assert.True(GPGSManager.Instance.IsLogon());
		Player.Command("click GPGSManager.DoLogout");
		Player.Command("click GPGSManager.ShowLeaderboardUI");
		Assert.Equal("The Google Play account login is required.", ConfirmText());

		GameObject menu = GameObject.Find("UI Root/Popup/PopupMenu");
		Player.Wait(1.1f);
		// While the confirm is up the menu sits on the UI layer, and after it closes the menu is
		// back on the Popup layer; each 1.1 second wait lets one change happen.
		Assert.Equal((int)LayerType.UI, menu.layer);
		Player.Command("click ConfirmPopup.OnClickConfirm");
		Player.Wait(1.1f);
		Assert.Equal((int)LayerType.Popup, menu.layer);
	}

	[Fact]
	public void KoreanAndJapaneseTextsAndMissingKey()
	{
		// The variable is cleared in finally, so later tests do not start in Korean.
		Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", "Korean");
		try
		{
			StartToGameScene();
			Player.Command("key Escape");
			Assert.Equal("정말로 종료할까요?", ConfirmText());
			// 씬의 글은 그 스크립트가 번역한다
			Assert.Equal("확인", GameObject.Find("UI Root/Popup/PopupConfirm/Popup/Confirm/Label").GetComponent<UILabel>().text);
			Assert.Equal("상대 찾기", UIManager.Instance.pvpItems[0].buttonLabel.text);
			Assert.Equal("3 스테이지부터 다시 시작", string.Format(Locale.Text(DictStringType.Restart), 3));
			// A key with no translation comes back unchanged.
			Assert.Equal("No such text", Locale.Text("No such text"));
			// Closes the quit confirm before the contact form is opened.
			Player.Command("key Escape");

			// 일본어: 문의 양식이 일본어 폰트로 바뀐다
			DataManager.language = SystemLanguage.Japanese;
			// The language is changed in code after the start, and the form opened next uses it;
			// GameTest.StartGame sets it back to Unknown for the next test.
			Player.Command("click PopupContact.Show");
			Assert.Equal("種類:", PopupContact.Instance.kindTitle.text);
			Assert.Same(UIManager.Instance.jpnFont, PopupContact.Instance.email.bitmapFont);
		}
		finally
		{
			Environment.SetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE", null);
		}
	}
}
