using UnityEngine;
using System.Collections;

/// <summary>
/// Title scene startup runs in this order: server info, then the client version check, then user
/// data load, then async load of scene index 1.
/// </summary>
public class StartManager : MonoBehaviour
{
    /// <summary>
    /// 프로그래스바 (Loading 진행도를 보여줌)
    /// </summary>
    public UIProgressBar progress;

    /// <summary>
    /// Loading 화면 판넬
    /// </summary>
    public GameObject loading;

    /// <summary>
    /// loading 화면에서 문구를 변경하기 위함 (WWW게임 데이터 서버에서 불러오는 경우와 아닌 경우 등 구분 표시하기 위해)
    /// </summary>
    public UILabel loadingLabel;

    void Start()
    {
        DataManager.language = Application.systemLanguage;
        SingletonMono<MsgManager>.Instance.Init();
        Locale.Init();
        SingletonMono<GPGSManager>.Instance.Init();
        SoundManager.instance.SetSoundList();

        // 서버 인포메이션 불러옴 (버전 체크, 언어별 데이터가 있는지 체크)
        SingletonMono<WWWManager>.Instance.GetServerInfo();
        WWWManager.getServerInfoEventHandler += OnGetServerInfoEvent;
    }

    void Update()
    {
    }

    /// <summary>
    /// ServerInfo를 불러온 후 결과 리턴되는 델리게이트 함수
    /// </summary>
    /// <param name="isOk"></param>
    private void OnGetServerInfoEvent(bool isOk, SystemPopupType pt = SystemPopupType.ConnectError, string description = "")
    {
        // Removed before anything else so the handler runs once. A later server-info event then
        // cannot restart the version check.
        WWWManager.getServerInfoEventHandler -= OnGetServerInfoEvent;
        if (isOk == false)
        {
            // ServerInfo를 불러오는 것을 실패한 경우, 에러 메시지 보여줌
            Util.ShowPopup(pt, description);
        }
        else
        {
            // 서버에서 제공하는 버전의 클라이언트와 버전 체크 로직
            GetVersion();
        }
    }

    /// <summary>
    /// 서버 인포메이션의 클라이언트 버전 체크 진행
    /// </summary>
    private void GetVersion()
    {
        SingletonMono<WWWManager>.Instance.GetVersion();
        WWWManager.getVersionEvent += OnGetVersionEvent;
    }

    /// <summary>
    /// 인포메이션에서 불러온 클라이언트 버전에 따라 다른 결과 처리
    /// </summary>
    /// <param name="version"></param>
    private void OnGetVersionEvent(string version)
    {
        // 버전 체크가 완료된 후 등록한 이벤트 핸들러 해제 (이벤트 핸들러 2개이상 등록되지 않도록 초기화)
        WWWManager.getVersionEvent -= OnGetVersionEvent;

        VersionCompareResultType result = Global.CLIENT_VERSION.CompareVersion(version);
        switch (result)
        {
            // 인포메이션에서 가져온 버전이 빈 값인 경우
            case VersionCompareResultType.Error:
                Util.ShowPopup(SystemPopupType.ConnectError, string.Empty);
                break;

            // 게임 시작해도 되는 상태
            case VersionCompareResultType.Ok:
                Loading();
                break;

            // 강제 업데이트가 필요한 상태, 업데이트로 이동
            case VersionCompareResultType.HaveToDownload:
                Util.ShowPopup(SystemPopupType.HaveToDownload, string.Empty);
                break;

            // 선택 업데이트가 필요한 상태, 업데이트 버튼 및 스킵 버튼 존재
            case VersionCompareResultType.ShallYouDownload:
                // Subscribed before the popup is shown so its close is caught and loading
                // continues. HaveToDownload does not subscribe, so loading never starts from that
                // popup.
                PopupSystem.closePopupEvent += OnClosePopupEvent;
                Util.ShowPopup(SystemPopupType.ShallYouDownload, string.Empty);
                break;

            case VersionCompareResultType.Change:
                // 팝업이 닫히면 OnClosePopupEvent 호출함
                PopupSystem.closePopupEvent += OnClosePopupEvent;
                Util.ShowPopup(SystemPopupType.Change, string.Empty);
                break;
        }
    }

    private void OnClosePopupEvent()
    {
        // Unsubscribed first so closing some later popup does not start Loading a second time.
        PopupSystem.closePopupEvent -= OnClosePopupEvent;
        Loading();
    }

    #region Load Scene
    /// <summary>
    /// Title 화면에서 로비 화면으로 이동한다.
    /// </summary>
    public void Loading()
    {
        StartCoroutine(coLoading());
    }

    /// <summary>
    /// 로비씬을 비동기적으로 가져온다.
    /// </summary>
    /// <returns></returns>
    IEnumerator coLoading()
    {
        yield return new WaitForSeconds(2);
        // userdata 관련 초기화
        Singleton<DataManager>.Instance.Init();
        while (Singleton<DataManager>.Instance.userData.loadComplete == false)
            yield return null;
        // userdata에서 정보 불러옴    
        if (Singleton<DataManager>.Instance.userData.loadComplete == true)
        {
            AsyncOperation op = Application.LoadLevelAsync(1);
            // With activation held off, Unity stops progress at 0.9. That is why the loop below
            // waits for 0.9 and not 1.
            op.allowSceneActivation = false;
            
            loadingLabel.text = "Loading..";   
            while (op.progress < 0.9f)
            {
                // Scene이 다 로딩되지 않은 상태이므로 0~90%프로그래스 바의 수치를 보여줌
                progress.value = op.progress;
                yield return null;
            }

            // On non-desktop devices the bar fills from 0.9 to 1.0 over 3 seconds before the scene
            // switches. For example, 1.5 s in shows 0.95. Desktop switches right away.
            if (SystemInfo.deviceType != DeviceType.Desktop)
            {
                float sumTime = 0;
                float delay = 3f;
                while (sumTime < delay)
                {
                    progress.value = 0.9f + (sumTime / delay) * 0.1f;
                    sumTime += Time.deltaTime;
                    yield return null;
                }
            }
            op.allowSceneActivation = true;
        }
    }
    #endregion

}
