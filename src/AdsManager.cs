using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Singleton that shows Unity Ads and grants the reward once a rewarded ad has been watched to the
/// end.
/// </summary>
public class AdsManager : SingletonMono<AdsManager> {
    public string zoneId;
    AssetType rewardType;
    
	// Use this for initialization
	void Start () {
        if (Advertisement.isSupported) {
            Advertisement.Initialize(Global.UNITYADS_ID);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// 기본 광고 보기
    /// </summary>
    public void ShowAd() {
        if (Advertisement.IsReady()) {
            Advertisement.Show();
        }
    }

    /// <summary>
    /// 보상 광고 보기
    /// </summary>
    public void ShowRewardedAd(AssetType rewardType) {
        // An empty zone id becomes null, so IsReady and Show ask for the default placement instead
        // of one with an empty name.
        if(string.IsNullOrEmpty(zoneId)) {
            zoneId = null;
        }

        if(Advertisement.IsReady(zoneId)) {
            // The callback reads this field, so it is stored only when an ad is actually shown; a
            // later call overwrites it.
            this.rewardType = rewardType;

            var options = new ShowOptions {
                resultCallback = HandleShowResult
            };

            Advertisement.Show(zoneId, options);
        }
    }

    /// <summary>
    /// 비디오 시청 후 실행함수
    /// </summary>
    /// <param name="result"></param>
    void HandleShowResult(ShowResult result) {
        switch (result) {
            // 광고 보여지기 성공
            case ShowResult.Finished:
                // Jewel rewards 30 and every other asset 300, each logged with its own gain
                // reason.
                if(rewardType == AssetType.Jewel) {
                    DataManager.Instance.IncreaseAsset(rewardType, 30, AssetGainReason.AD1View);
                } else {
                    DataManager.Instance.IncreaseAsset(rewardType, 300, AssetGainReason.AD2View);
                }                
                WWWManager.Instance.ADLog(rewardType);
                break;

            // 광고 보기 스킵
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;

            // 광고 보기 실패
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
