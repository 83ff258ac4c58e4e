/*
 * Sends game requests as form posts to DataManager.URL and turns the JSON replies back into game
 * state. Each public method starts a coroutine that builds a WWWForm, passes every field through
 * AddField (which encrypts it while applyEncrypt is set), waits for the WWW request and decodes
 * reply fields with ToData. Results reach the rest of the game by writing into DataManager's user
 * data and UIManager widgets, or by raising the static events, which callers must subscribe to
 * before calling the matching method. The log requests never read their replies, while saves are
 * serialized through ieSaveGameData.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class WWWManager : SingletonMono<WWWManager> {	
	/// <summary>
    /// 이미지 로드 이벤트
    /// </summary>
	public static event LoadImageEventHandler loadImageEvent;

    /// <summary>
    /// Opponent 찾기 이벤트
    /// </summary>
    public static event OpponentFoundEventHandler opponentFoundEvent;

    /// <summary>
    /// 서버 정보 조회 이벤트
    /// </summary>
    public static event GetServerInfoEventHandler getServerInfoEventHandler;

    /// <summary>
    /// 버전 정보 조회 이벤트
    /// </summary>
    public static event GetVersionEventHandler getVersionEvent;
    
    // 서버로 보내는 데이터 암호화 여부    
    private bool applyEncrypt = true;
		
	// 구글 인앱 구매 공개키, GetVersion() 함수 호출 시 읽어옴
	public string IAPKey = string.Empty;
	
	/// <summary>
	/// Handle of the running save coroutine, kept so SaveGameData can stop it before starting
	/// another; coSaveGameData resets it to null when it finishes.
	/// </summary>
	System.Collections.IEnumerator ieSaveGameData;
	
	// UrlEncoding 대신 Encyption으로 변경
	void AddField(WWWForm form, string fieldName, string value) {
		// Every field value, including the Mode name, is prefixed with "M" and then encrypted
		// while applyEncrypt is true; otherwise the raw string is posted.
		if(applyEncrypt) {
			value = Encryption.EncryptIt("M" + value);
        }
		form.AddField(fieldName, value);
	}

    /// <summary>
    /// Reverses AddField's encoding on a single reply value; with encryption off, the input is
    /// returned untouched.
    /// </summary>
    string ToData(string data) {
        if (applyEncrypt) {
            data = Encryption.DecryptIt(data);

            // Only a decrypted string exactly 32 characters long is filtered, with its NUL
            // characters dropped: "abc" followed by 29 NULs comes back as "abc". Any other length
            // is returned as decrypted.
            if (data.Length == 32) {
                string result = string.Empty;
                for (int i = 0; i < 32; i++)
                {
                    if (data[i] != (char)0x0)
                    {
                        result += data[i];
                    }
                }
                data = result;
            }
                
        }

        return data;
    }

    public void GetServerInfo() {
        StartCoroutine(coGetServerInfo());
    }

    /// <summary>
    /// 서버정보 조회, 게임별 정보가 여기에
    /// </summary>
    IEnumerator coGetServerInfo() {
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "GetServerInfo");

        byte[] rawData = form.data;
        // Passing the form body to WWW makes this a POST; yield then waits until the response or
        // an error arrives.
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;

        Debug.Log("s:" + www.text);

        // There are three outcomes for listeners. A transport error or an empty reply gives
        // (false, ConnectError). A decoded ServerInfo of "SERVERDOWN" gives (false, ServerDown)
        // with the decoded description. Anything else gives true. The success call still passes
        // ConnectError, so listeners should check the flag first.
        if (www.error != null) {
            if(getServerInfoEventHandler != null) {
                getServerInfoEventHandler(false, SystemPopupType.ConnectError, string.Empty);
            }
        } else {
            JsonData json = JsonMapper.ToObject(www.text);
            if (json.Count > 0) {
                string serverInfo = ToData(json["ServerInfo"].ToString());
                string description = ToData(json["Description"].ToString());

                if (serverInfo == "SERVERDOWN") {                    
                    if (getServerInfoEventHandler != null) {
                        getServerInfoEventHandler(false, SystemPopupType.ServerDown, description);
                    }
                } else {
                    if (getServerInfoEventHandler != null) {
                        getServerInfoEventHandler(true, SystemPopupType.ConnectError, string.Empty);
                    }                        
                }                            
            } else {
                if (getServerInfoEventHandler != null) {
                    getServerInfoEventHandler(false, SystemPopupType.ConnectError, string.Empty);
                }
            }                
        }
    }
	
	public void GetVersion() {
		StartCoroutine(coGetVersion());
	}
    /// <summary>
    /// 최신버전정보 조회
    /// </summary>
	IEnumerator coGetVersion() {
		WWWForm form = new WWWForm();
		AddField(form, "Mode", "GetVersion");
		// OS and the free-version flag go along so the reply can differ per platform and build.
		AddField(form, "OS", Util.GetOS().ToString());
		AddField(form, "FV", (Global.FREE_VERSION ? 1 : 0).ToString());
		
		byte[] rawData = form.data;
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;
		
		if (www.error == null) {				
			JsonData json = JsonMapper.ToObject(www.text);
			// IAPKey and Global.CHANGE_URL are stored before the event fires, so a listener can
			// already read them inside its handler.
			if(json.Count > 0) {
                // 버전				
                string version = ToData(json["Version"].ToString());

				// 구글 인앱 공개키
				IAPKey = ToData(json["IAPKey"].ToString());
				
				// 최신버전 방문 URL
				Global.CHANGE_URL = ToData(json["CHANGE_URL"].ToString());
                Debug.Log("Global.CHANGE_URL:" + Global.CHANGE_URL);

                // Success hands the decoded version to listeners and ends here. An error or an
                // empty reply falls through and reports an empty string instead, so listeners must
                // treat empty as failure. With no subscriber, nothing is raised either way.
                if (getVersionEvent != null) {
                    getVersionEvent(version);    
                    yield break;
                }                        
			}
		}
        if (getVersionEvent != null) {
            getVersionEvent(string.Empty);
        }            
	}
	
	IEnumerator coLoadGameData() {		
		WWWForm form = new WWWForm();
		// Sends device details, client version, starting gold and jewel, the data-size limits and
		// the user identity. The current time goes out as both LastLoginDate and LastPvPDate.
		AddField(form, "Mode", "LoadData");	
		AddField(form, "LogonDeviceName", SystemInfo.operatingSystem);
		AddField(form, "LogonDeviceModel", SystemInfo.deviceModel.ToString());
		AddField(form, "LogonDeviceType", SystemInfo.deviceType.ToString());
		AddField(form, "LogonVersion", Global.CLIENT_VERSION.GetVersion());
		AddField(form, "LogonDate", Util.Now());
		AddField(form, "InitGold", Global.INIT_GOLD.ToString());
		AddField(form, "InitJewel", Global.INIT_JEWEL.ToString());
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "UserGID", DataManager.Instance.GetUserGID());
		AddField(form, "UserPortrait", DataManager.Instance.GetUserPortrait());
		AddField(form, "UserName", DataManager.Instance.GetUserName());
		AddField(form, "Language", DataManager.language.ToString());		
		AddField(form, "MaxCharCount", Global.MAX_CHARACTER_DATA.ToString());
		AddField(form, "MaxStatCount", Global.MAX_STAT_DATA.ToString());
		AddField(form, "MaxSkillCount", Global.MAX_SKILL_DATA.ToString());
		AddField(form, "Purchased", (Global.FREE_VERSION ? 0 : 1).ToString());
		AddField(form, "LastLoginDate", Util.Now());
		AddField(form, "LastPvPDate", Util.Now());
		
		byte[] rawData = form.data;		
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;
		
		// Failures only show the ConnectError popup and leave DataManager's local user data as it
		// was.
		if(www.error != null) {
			Debug.Log("error");
			Util.ShowPopup(SystemPopupType.ConnectError, string.Empty);
		} else {
			JsonData json = JsonMapper.ToObject(www.text);
            if(json.Count > 0) {
				// The decoded record overwrites DataManager's own user data in place.
				JsonToUserData(json, DataManager.Instance.userData);               				
			} else {
				Debug.Log("coLoadGameData() Error!! www.text:" + www.text);
				Util.ShowPopup(SystemPopupType.ConnectError, string.Empty);
			}
		}		
	}

    /// <summary>
    /// Copies the first element of the reply array into userData, decoding each field with ToData.
    /// Numeric fields go through int.Parse, so a missing key or a non-numeric decoded value throws.
    /// Any fields after it then stay unassigned, and SetData is not reached.
    /// </summary>
    void JsonToUserData(JsonData json, UserData userData) {
        userData.userID = ToData(json[0]["UserID"].ToString());
        userData.userGID = ToData(json[0]["UserGID"].ToString());
        userData.userName = ToData(json[0]["UserName"].ToString());
        userData.userPortrait = ToData(json[0]["UserPortrait"].ToString());
        userData.currentStage = int.Parse(ToData(json[0]["CurrentStage"].ToString()));
        userData.maxClearStage = int.Parse(ToData(json[0]["MaxClearStage"].ToString()));
        userData.gold = int.Parse(ToData(json[0]["Gold"].ToString()));
        userData.heart = int.Parse(ToData(json[0]["Heart"].ToString()));
        userData.jewel = int.Parse(ToData(json[0]["Jewel"].ToString()));
        userData.heartRegenDate = ToData(json[0]["HeartRegenDate"].ToString());
        userData.slotDataNo = int.Parse(ToData(json[0]["SlotDataNo"].ToString()));
        userData.slotData = ToData(json[0]["SlotData"].ToString());
        userData.charDataNo = int.Parse(ToData(json[0]["CharDataNo"].ToString()));
        userData.charData = ToData(json[0]["CharData"].ToString());
        userData.skillLevelData = ToData(json[0]["SkillLevelData"].ToString());
        userData.statLevelData = ToData(json[0]["StatLevelData"].ToString());
        userData.PvPDataNo = int.Parse(ToData(json[0]["PvPDataNo"].ToString()));
        userData.PvP3Data = ToData(json[0]["PvP3Data"].ToString());
        userData.PvP5Data = ToData(json[0]["PvP5Data"].ToString());
        userData.PvP8Data = ToData(json[0]["PvP8Data"].ToString());
        userData.charInventoryData = ToData(json[0]["CharInventoryData"].ToString());
        userData.gameInventoryData = ToData(json[0]["GameInventoryData"].ToString());
        userData.expandInventoryRow = int.Parse(ToData(json[0]["ExpandInventoryRow"].ToString()));
        userData.lastLoginDate = ToData(json[0]["LastLoginDate"].ToString());
        userData.lastPvPDate = ToData(json[0]["LastPvPDate"].ToString());
        userData.gift = int.Parse(ToData(json[0]["Gift"].ToString()));
        // Reviewed becomes true only for a decoded value of exactly 1; any other number gives
        // false.
        userData.reviewed = (int.Parse(ToData(json[0]["Reviewed"].ToString())) == 1 ? true : false);
        // A decoded value of the literal text "null" leaves storeItemData as it was, for example
        // unset on a freshly created UserData.
        if (ToData(json[0]["StoreItemData"].ToString()) != "null") {
            userData.storeItemData = ToData(json[0]["StoreItemData"].ToString());
        }
        // SetData runs last, after every field above has been assigned.
        userData.SetData();
    }

    IEnumerator coInsertCharacterData() {
		yield return null;
	}

    /// <summary>
    /// 상대유저 정보 로드
    /// </summary>
    /// <param name="url"></param>
    public void LoadImage(string url, bool isAlly) {
        StartCoroutine(coLoadImage(url, isAlly));
    }

    IEnumerator coLoadImage(string url, bool isAlly) {
        WWW www = new WWW(url);
        yield return www;
        Texture2D texture = www.texture;
        if (texture != null) {                     
            // The sprite is cut from the 96 by 96 square at the texture's bottom-left corner, with
            // its pivot at that corner, so larger images are cropped.
            Sprite sprite = Sprite.Create(texture, new Rect(0, 0, 96, 96), Vector2.zero);
            if (sprite != null) {
                if (isAlly) {
                    UIManager.Instance.portraitAlly.sprite = sprite;
                } else {
                    UIManager.Instance.portraitOpponent.sprite = sprite;
                }
            }            
        }
        // Raised whether or not a sprite was set, so listeners learn that loading ended but not
        // whether it succeeded.
        if (loadImageEvent != null) {
            loadImageEvent();
        }
    }

    /// <summary>
    /// PvP 상대 정보 조회
    /// </summary>
	IEnumerator coSearchUser(PvPType pvpType) {
		// Waits one frame before building the request.
		yield return null;

        WWWForm form = new WWWForm();
        AddField(form, "Mode", "FindOpponent");
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "PvPMode", pvpType.ToString());
        
		// 전투력
		switch(pvpType) {
            case PvPType.PVP3:
                AddField(form, "BattlePower", DataManager.Instance.userData.PvP3Power.ToString());            
                break;
            case PvPType.PVP5:
                AddField(form, "BattlePower", DataManager.Instance.userData.PvP5Power.ToString());
                break;
            // Any PvP type other than PVP3 and PVP5 sends PvP8Power.
            default:
                AddField(form, "BattlePower", DataManager.Instance.userData.PvP8Power.ToString());
                break;
        }

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;

        // Listeners receive null on a transport error or an empty reply, and a filled UserData
        // otherwise.
        if(www.error != null) {
            Debug.Log("error:" + www.text);
            if (opponentFoundEvent != null) {
                opponentFoundEvent(null);
            }
        } else {
            JsonData json = JsonMapper.ToObject(www.text);
            if(json.Count > 0) {
                // Parsed into a fresh UserData marked as not an ally, so DataManager's own user
                // data is untouched.
                UserData userData = new UserData();
                userData.isAlly = false;
                JsonToUserData(json, userData);
                
                UIManager.Instance.opponentName.text = userData.userName;
                if (opponentFoundEvent != null) {
                    opponentFoundEvent(userData);                    
                }
            } else {
                Debug.Log("coSearchUser() Error!! www.text:" + www.text);
                if(opponentFoundEvent != null) {
                    opponentFoundEvent(null);
                }
            }
        }
    }

    /// <summary>
    /// 상대 정보 찾기
    /// </summary>
    public void GetOpponent(PvPType pvpType) {
        StartCoroutine(coSearchUser(pvpType));
    }

    void GetPortrait(UserData userData) {
        StartCoroutine(coGetPortrait(userData));
    }

    IEnumerator coGetPortrait(UserData userData) {
        WWW www = new WWW(userData.userPortrait);
        yield return www;        
    }

    /// <summary>
    /// 게임 데이터 로드
    /// </summary>
    public void LoadGameData() {
		StartCoroutine(coLoadGameData());
	}

    /// <summary>
    /// 게임 상태저장
    /// </summary>
    public void SaveGameData() {
        // Stops an in-flight save before starting a new one, so only the newest snapshot is
        // posted. A stopped save never reaches its error check or its reset of ieSaveGameData,
        // which is why the field is cleared here.
        if (ieSaveGameData != null) {
            StopCoroutine(ieSaveGameData);
            ieSaveGameData = null;
        }

        if (ieSaveGameData == null) {
            ieSaveGameData = coSaveGameData();
            StartCoroutine(ieSaveGameData);
        }
	}

    IEnumerator coSaveGameData() {		
        // StartCoroutine runs this body up to the first yield at once, so every value below is
        // captured during the SaveGameData call. Changes made later need another SaveGameData
        // call.
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "SaveData"); 
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "UserName", DataManager.Instance.GetUserName());
        AddField(form, "UserPortrait", DataManager.Instance.GetUserPortrait());
        AddField(form, "Gold", DataManager.Instance.GetAsset(AssetType.Gold).ToString());
        AddField(form, "Jewel", DataManager.Instance.GetAsset(AssetType.Jewel).ToString());
        AddField(form, "Heart", DataManager.Instance.GetAsset(AssetType.Heart).ToString());
        AddField(form, "HeartRegenDate", DataManager.Instance.userData.heartRegenDate);
        AddField(form, "CurrentStage", DataManager.Instance.userData.currentStage.ToString());
        AddField(form, "MaxClearStage", DataManager.Instance.userData.maxClearStage.ToString());
        AddField(form, "Reviewed", DataManager.Instance.userData.reviewed ? "1" : "0");
        AddField(form, "LastPvPDate", DataManager.Instance.userData.lastPvPDate);

        // PvP Power
        AddField(form, "PvP3Power", DataManager.Instance.userData.PvP3Power.ToString());
        AddField(form, "PvP5Power", DataManager.Instance.userData.PvP5Power.ToString());
        AddField(form, "PvP8Power", DataManager.Instance.userData.PvP8Power.ToString());

        // PvP 캐릭터 데이터
        AddField(form, "PvPDataNo", DataManager.Instance.userData.PvPDataNo.ToString());
        AddField(form, "PvP3Data", DataManager.Instance.userData.PvP3Data);
        AddField(form, "PvP5Data", DataManager.Instance.userData.PvP5Data);
        AddField(form, "PvP8Data", DataManager.Instance.userData.PvP8Data);

        // 슬롯 데이터
        AddField(form, "SlotDataNo", DataManager.Instance.userData.slotDataNo.ToString());
        AddField(form, "SlotData", DataManager.Instance.userData.slotData);
        AddField(form, "CharDataNo", DataManager.Instance.userData.charDataNo.ToString());
        AddField(form, "CharData", DataManager.Instance.userData.charData);

        // 스킬, 스탯 레벨 데이터
        AddField(form, "SkillLevelData", DataManager.Instance.userData.skillLevelData);
        AddField(form, "StatLevelData", DataManager.Instance.userData.statLevelData);

        // 인벤토리 정보1
        AddField(form, "ExpandInventoryRow", DataManager.Instance.userData.expandInventoryRow.ToString());

        // 인벤토리 정보2
        AddField(form, "GameInventoryData", DataManager.Instance.userData.gameInventoryData);
        AddField(form, "CharInventoryData", DataManager.Instance.userData.charInventoryData);
        AddField(form, "LastLoginDate", DataManager.Instance.userData.lastLoginDate);

        byte[] rawData = form.data;
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;

        // 실패하면 저장할 변경으로 남겨 다음 주기 저장에서 다시 보낸다
        if (www.error != null) {
            DataManager.Instance.userData.SetNeedToSave();
        }
        // A null handle means no save is running.
        ieSaveGameData = null;		
	}
	
	/// <summary>
    /// 구매내역 전송
    /// </summary>
    /// <param name="data"></param>
	public void SendPurchaseLog(Product data) {
		StartCoroutine(coSendPurchaseLog(data));
	}
	
	IEnumerator coSendPurchaseLog(Product data) {
		// Posts the order with the Unity IAP transaction and product IDs and UIAPManager's current
		// purchaseState; the reply is not read.
		WWWForm form = new WWWForm();
		AddField(form, "Mode", "PurchaseLog");		
		AddField(form, "UserID", DataManager.Instance.GetUserID());			
		AddField(form, "Package", Global.PACKAGE);
        AddField(form, "OrderID", data.transactionID);
        AddField(form, "ProductID", data.definition.id);
        AddField(form, "PurchaseState", UIAPManager.Instance.purchaseState);
        AddField(form, "Date", Util.Now());
		
		byte[] rawData = form.data;
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;
	}
	
	/// <summary>
    /// 화폐 내역 전송
    /// </summary>
	public void SendAssetLog(AssetType asset, int amount, AssetGainReason reason, int beforeTotalAmount) {
		StartCoroutine(coSendAssetLog(asset, amount, reason, beforeTotalAmount));
	}
	
	IEnumerator coSendAssetLog(AssetType asset, int amount, AssetGainReason reason, int beforeTotalAmount) {
		// Records an asset change with its amount and the total held before it; the reply is not
		// read.
		WWWForm form = new WWWForm();
		AddField(form, "Mode", "AssetLog");		
		AddField(form, "UserID", DataManager.Instance.GetUserID());	
		AddField(form, "AssetType", asset.ToString());
        AddField(form, "Amount", amount.ToString());
        AddField(form, "BeforeTotalAmount", beforeTotalAmount.ToString());
        AddField(form, "Reason", reason.ToString());
        AddField(form, "Date", Util.Now());
				
		byte[] rawData = form.data;
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;
	}
	
	/// <summary>
    /// 선물지급 완료(중복지급방지)
    /// </summary>
	public void SendConsumeGift() {
		StartCoroutine(coSendConsumeGift());
	}
	
	IEnumerator coSendConsumeGift() {
		// Reports the current gift value from user data; the reply is not read.
		WWWForm form = new WWWForm();
		AddField(form, "Mode", "ConsumeGift");		
        AddField(form, "UserID", DataManager.Instance.GetUserID());
		AddField(form, "Gift", DataManager.Instance.userData.gift.ToString());
				
		byte[] rawData = form.data;
		WWW www = new WWW(DataManager.URL, rawData);
		yield return www;
	}

    /// <summary>
    ///  StoreItem 추가
    /// </summary>
    public void AddStoreItem(StoreItem item) {
        StartCoroutine(coAddStoreItem(item));
    }

    IEnumerator coAddStoreItem(StoreItem item) {
        // Registers the item on the server with its buff type sent as the enum's integer value.
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "AddStoreItem");
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "ItemBuffType", ((int)item.itemBuffType).ToString());
        AddField(form, "FinishDate", item.finishDate.ToString());

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;

        if (www.error != null) {
            yield break;
        }
        JsonData json = JsonMapper.ToObject(www.text);
        if (json.Count > 0) {
            // The server-assigned No becomes item.itemNo, which UpdateStoreItem and
            // DeleteStoreItem later send as ItemNo. On a transport error or an empty reply, itemNo
            // keeps its previous value.
            item.itemNo = int.Parse(ToData(json["No"].ToString()));
        }
    }

    /// <summary>
    ///  StoreItem 갱신
    /// </summary>
    public void UpdateStoreItem(StoreItem item) {
        StartCoroutine(coUpdateStoreItem(item));
    }

    IEnumerator coUpdateStoreItem(StoreItem item) {
        // Needs itemNo from a finished AddStoreItem, since only ItemNo and FinishDate identify the
        // change.
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "UpdateStoreItem");
        AddField(form, "ItemNo", item.itemNo.ToString());
        AddField(form, "FinishDate", item.finishDate.ToString());

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;

        Debug.Log("coUpdateStoreItem:" + www.text);
    }

    /// <summary>
    ///  StoreItem 삭제
    /// </summary>
    public void DeleteStoreItem(StoreItem item) {
        StartCoroutine(coDeleteStoreItem(item));
    }

    IEnumerator coDeleteStoreItem(StoreItem item) {
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "DeleteStoreItem");
        AddField(form, "ItemNo", item.itemNo.ToString());

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;

        // The item leaves the local storeItemList once the request completes, whether or not the
        // server reported an error.
        DataManager.Instance.userData.storeItemList.Remove(item);
    }


    /// <summary>
    /// 문의하기 전송
    /// </summary>
    /// <param name="kind"></param>
    /// <param name="email"></param>
    /// <param name="content"></param>
    public void SendContact(string kind, string email, string content) {
        StartCoroutine(coSendContact(kind, email, content));
    }

    IEnumerator coSendContact(string kind, string email, string content) {
        // Posts the inquiry with the package, client version and user ID attached; the reply is
        // not read.
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "SendContact");
        AddField(form, "Package", Global.PACKAGE);
        AddField(form, "Version", Global.CLIENT_VERSION.GetVersion());
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "Kind", kind);
        AddField(form, "EMail", email);
        AddField(form, "Content", content);
        AddField(form, "Date", Util.Now());

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;
    }

    public void ADLog(AssetType at) {
        StartCoroutine(coADLog(at));
    }

    /// <summary>
    /// 광고보기 로그(UnityAds가 아닌 interstitial, Admob 등의 광고도 여기에서 로그 수집)
    /// </summary>
    /// <param name="at"></param>
    IEnumerator coADLog(AssetType at) {
        // Logs the ad view with the asset type rewarded and the Unity Ads ID. AdsManager calls
        // this only after a rewarded ad has finished.
        WWWForm form = new WWWForm();
        AddField(form, "Mode", "ADLog");
        AddField(form, "Package", Global.PACKAGE);
        AddField(form, "Version", Global.CLIENT_VERSION.GetVersion());
        AddField(form, "UserID", DataManager.Instance.GetUserID());
        AddField(form, "ID", Global.UNITYADS_ID);
        AddField(form, "Type", at.ToString());
        AddField(form, "Date", Util.Now());

        byte[] rawData = form.data;
        WWW www = new WWW(DataManager.URL, rawData);
        yield return www;
    }
}
