/*
 * Sets up Unity IAP with a fixed catalog of consumable jewel, auto-restart and game-speed
 * products, and acts as the store listener. Init registers the products, builds the receipt
 * validator and starts asynchronous initialization. OnInitialized keeps the controller and
 * extensions that DoPurchase and RestorePurchases depend on. A purchase flows from DoPurchase into
 * ProcessPurchase or OnPurchaseFailed, each of which records purchaseState and sends a purchase
 * log through WWWManager. Purchases that are not rejected by the validator are granted through
 * UpdateAsset, which adds a buff or jewels and forces a server save.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// IStoreListener is the Unity IAP callback contract. Unity Purchasing calls OnInitialized,
/// OnInitializeFailed, ProcessPurchase and OnPurchaseFailed on this instance after Init passes it
/// in.
/// </summary>
public class UIAPManager : SingletonMono<UIAPManager>, IStoreListener
{
    /// <summary>
    /// Only the jewel branch of UpdateAsset writes this field, so after a buff purchase it still
    /// holds the amount from the last jewel purchase.
    /// </summary>
    public int purchasedAmount;

    /// <summary>
    /// The validator is built in Init before Unity Purchasing starts, and is used only for Android,
    /// iPhone and macOS receipts.
    /// </summary>
    private CrossPlatformValidator validator;

    private IStoreController controller;                          // The Unity Purchasing system.
    private IExtensionProvider extensions;                        // The store-specific Purchasing subsystems.

    /// <summary>
    /// Holds the outcome of the latest transaction: "Purchased", the invalid-receipt message, or
    /// "Failed:" followed by the failure reason.
    /// </summary>
    public string purchaseState = string.Empty;

    public void Init()
    {
        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.Configure<IMicrosoftConfiguration>().useMockBillingSystem = true;
        // The Google Play public key is read from WWWManager at this moment, so it must already be
        // loaded before Init runs.
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(SingletonMono<WWWManager>.Instance.IAPKey);

        // JEWEL
        builder.AddProduct(Global.JEWEL100, ProductType.Consumable, new IDs
        {
            { Global.JEWEL100, GooglePlay.Name },
            { Global.JEWEL100, MacAppStore.Name },
        });
        // Every product registers the same id under both the GooglePlay and MacAppStore names.
        // That id is the one DoPurchase and UpdateAsset compare against.
        builder.AddProduct(Global.JEWEL1000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL1000, GooglePlay.Name },
            { Global.JEWEL1000, MacAppStore.Name },
        });
        builder.AddProduct(Global.JEWEL3000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL3000, GooglePlay.Name },
            { Global.JEWEL3000, MacAppStore.Name },
        });
        builder.AddProduct(Global.JEWEL5000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL5000, GooglePlay.Name },
            { Global.JEWEL5000, MacAppStore.Name },
        });
        builder.AddProduct(Global.JEWEL10000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL10000, GooglePlay.Name },
            { Global.JEWEL10000, MacAppStore.Name },
        });
        builder.AddProduct(Global.JEWEL15000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL15000, GooglePlay.Name },
            { Global.JEWEL15000, MacAppStore.Name },
        });
        builder.AddProduct(Global.JEWEL20000, ProductType.Consumable, new IDs
        {
            { Global.JEWEL20000, GooglePlay.Name },
            { Global.JEWEL20000, MacAppStore.Name },
        });

        // AUTO BUFF
        builder.AddProduct(Global.AUTO1, ProductType.Consumable, new IDs
        {
            { Global.AUTO1, GooglePlay.Name },
            { Global.AUTO1, MacAppStore.Name },
        });
        builder.AddProduct(Global.AUTO2, ProductType.Consumable, new IDs
        {
            { Global.AUTO2, GooglePlay.Name },
            { Global.AUTO2, MacAppStore.Name },
        });
        builder.AddProduct(Global.AUTO3, ProductType.Consumable, new IDs
        {
            { Global.AUTO3, GooglePlay.Name },
            { Global.AUTO3, MacAppStore.Name },
        });
        // GAME SPEED UP
        builder.AddProduct(Global.SPEED1, ProductType.Consumable, new IDs
        {
            { Global.SPEED1, GooglePlay.Name },
            { Global.SPEED1, MacAppStore.Name },
        });
        builder.AddProduct(Global.SPEED2, ProductType.Consumable, new IDs
        {
            { Global.SPEED2, GooglePlay.Name },
            { Global.SPEED2, MacAppStore.Name },
        });
        builder.AddProduct(Global.SPEED3, ProductType.Consumable, new IDs
        {
            { Global.SPEED3, GooglePlay.Name },
            { Global.SPEED3, MacAppStore.Name },
        });

        // CrossPlatformValidator 객체 생성 (IAP 위조 방지 솔루션 추가)
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.bundleIdentifier);
        // Initialization finishes later, through OnInitialized or OnInitializeFailed. Until then
        // controller is null, and no purchase may be started.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Storing both references is what makes IsInitialized true. Only after that does
    /// RestorePurchases have anything to work with.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        this.controller = controller;
        this.extensions = extensions;

        RestorePurchases();
        Debug.Log("OnInitialized");
    }

    /// <summary>
    /// On failure controller and extensions stay null, so DoPurchase must not be called afterwards.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed:" + error.ToString());
    }

    /// <summary>
    /// Returning Complete tells Unity IAP the transaction is finished on every path. A receipt that
    /// fails validation is therefore closed without granting anything.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("ProcessPurchase:" + e.purchasedProduct.transactionID);
        // 스토어 별 검증 처리
        if (Application.platform == RuntimePlatform.Android
            || Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Receipts are checked only on Android, iPhone and macOS. On any other platform the
            // code goes straight to the grant below.
            try
            {
                // Validate throws IAPSecurityException for a receipt it rejects. Otherwise it
                // returns the parsed receipts, which are only logged here.
                var result = validator.Validate(e.purchasedProduct.receipt);
                Debug.Log("Receipt is valid. Contents:");
                foreach (IPurchaseReceipt purchaseReceipt in result)
                {
                    Debug.Log(purchaseReceipt.productID);
                    Debug.Log(purchaseReceipt.purchaseDate);
                    Debug.Log(purchaseReceipt.transactionID);

                    // A receipt is a GooglePlayReceipt or an AppleInAppPurchaseReceipt depending
                    // on the store, and the "as" casts log the fields specific to whichever one
                    // matches.
                    GooglePlayReceipt google = purchaseReceipt as GooglePlayReceipt;
                    if (null != google)
                    {
                        Debug.Log(google.purchaseState);
                        Debug.Log(google.purchaseToken);
                    }

                    AppleInAppPurchaseReceipt apple = purchaseReceipt as AppleInAppPurchaseReceipt;
                    if (null != apple)
                    {
                        Debug.Log(apple.originalTransactionIdentifier);
                        Debug.Log(apple.cancellationDate);
                        Debug.Log(apple.quantity);
                    }
                }
            }
            catch (IAPSecurityException)
            {
                // A rejected receipt is still logged to the server, but UpdateAsset is skipped, so
                // the user receives no jewels or buff.
                purchaseState = "Invalid receipt, not unlocking content";
                Debug.Log("Invalid receipt, not unlocking content");
                SingletonMono<WWWManager>.Instance.SendPurchaseLog(e.purchasedProduct);
                return PurchaseProcessingResult.Complete;
            }
        }

        purchaseState = "Purchased";

        // The log is sent before the grant, so the server sees the purchase even if granting later
        // fails.
        SingletonMono<WWWManager>.Instance.SendPurchaseLog(e.purchasedProduct);
        UpdateAsset(e.purchasedProduct.definition.id);

        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Failed purchases are logged to the server just like successful ones, with the failure reason
    /// kept in purchaseState.
    /// </summary>
    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        purchaseState = "Failed:" + p.ToString();
        SingletonMono<WWWManager>.Instance.SendPurchaseLog(i);
        Debug.Log(purchaseState);
    }

    private void OnTransactionsRestored(bool success)
    {
        Debug.Log("Transactions restored:" + success);
    }

    private void OnDeferred(Product item)
    {
        Debug.Log("Purchase deferred: " + item.definition.id);
    }

    private bool IsInitialized()
    {
        // Both references are set together only in OnInitialized, so they are either both null or
        // both present.
        return (controller != null && extensions != null);
    }

    /// <summary>
    /// Restoring runs only on iPhone and macOS. Any transaction the store replays arrives again
    /// through ProcessPurchase, which grants it through UpdateAsset like a new purchase.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = extensions.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    /// <summary>
    /// 구매에 성공한 결과에 따라 유저 정보 업데이트
    /// 1. 버프 상품인 경우 해당 버프 추가
    /// 2. 보석 상품인 경우 보석 지급
    /// 처리 후 Confirm Popup 표시
    /// </summary>
    /// <param name="productID">Product I.</param>
    private void UpdateAsset(string productID)
    {
        // The six buff ids each map to a StoreItemType with a 2, 6 or 12 hour duration. Any other
        // id, including an unknown one, falls through to the jewel branch.
        if (productID == Global.AUTO1)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.AutoRestart2Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else if (productID == Global.AUTO2)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.AutoRestart6Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else if (productID == Global.AUTO3)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.AutoRestart12Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else if (productID == Global.SPEED1)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.GameSpeedUp2Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else if (productID == Global.SPEED2)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.GameSpeedUp6Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else if (productID == Global.SPEED3)
        {
            Singleton<DataManager>.Instance.userData.AddStoreItemBuff(StoreItemType.GameSpeedUp12Hour);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.PurchasedBuff);
        }
        else
        {
            // For example, Global.JEWEL3000 grants 3300 jewels with AssetGainReason.Purchase,
            // while Global.JEWEL100 grants the fallback amount of 110.
            purchasedAmount = GetAmountByProductID(productID);
            Singleton<DataManager>.Instance.IncreaseAsset(AssetType.Jewel, purchasedAmount, AssetGainReason.Purchase);
            SingletonMono<UIManager>.Instance.ShowConfirmPopup(ConfirmPopupType.Purchased);
        }

        // 구매 후 서버에 강제 저장 실시
        Singleton<DataManager>.Instance.userData.ForceSaveToServer();
    }

    /// <summary>
    /// The granted amounts are larger than the number in each product name. For example, JEWEL1000
    /// grants 1050 and JEWEL20000 grants 30000.
    /// </summary>
    private int GetAmountByProductID(string productID)
    {
        if (productID == Global.JEWEL1000)
        {
            return 1050;
        }
        else if (productID == Global.JEWEL3000)
        {
            return 3300;
        }
        else if (productID == Global.JEWEL5000)
        {
            return 6000;
        }
        else if (productID == Global.JEWEL10000)
        {
            return 13000;
        }
        else if (productID == Global.JEWEL15000)
        {
            return 21000;
        }
        else if (productID == Global.JEWEL20000)
        {
            return 30000;
        }
        // No branch tests Global.JEWEL100, so it and any id not matched above get 110.
        return 110;
    }
   

    /// <summary>
    /// This call needs a completed OnInitialized, because controller is null before that. The
    /// result arrives later through ProcessPurchase or OnPurchaseFailed, not as a return value.
    /// </summary>
    public void DoPurchase(string product)
    {
        Debug.Log("DoPurchase:" + product);
        controller.InitiatePurchase(product);
    }
}
