/*
 * Sells in-app products through the iOS StoreKit wrapper and turns store events into changes to
 * the player's gold, diamonds, chests and the ads flag. init registers the product ids and
 * subscribes the static handlers once, then loads the store. buyItem starts a purchase whose
 * outcome returns through OnTransactionComplete. Purchased or restored transactions reach
 * UnlockProducts, which credits the matching PlayerInfo amount and records the id in
 * PlayerInfo._instance.lastTransaction. After a successful restore, RestoreLastTranction reads
 * that single recorded id, applies the matching reduction or resets the ads flag, and clears the
 * id. Because the handlers are attached only in init, init has to run before any purchase result
 * can be handled.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PaymentManager
{
    /// <summary>
    /// Store product ids. Each one is registered in init and matched by a case in both
    /// UnlockProducts and RestoreLastTranction, so a new product needs an entry in all three places
    /// or its purchase changes nothing.
    /// </summary>
    public const string coin1 = "com.example.apro.coin1";
    public const string coin2 = "com.example.apro.coin2";
    public const string coin3 = "com.example.apro.coin3";
    public const string coin4 = "com.example.apro.coin4";

    /// <summary>
    /// Diamond ids, each paired in both switches with the PlayerInfo.MainDiamond_Shop_N amount of
    /// the same number.
    /// </summary>
    public const string Diamond1 = "com.example.apro.diamond1";
    public const string Diamond2 = "com.example.apro.diamond2";
    public const string Diamond3 = "com.example.apro.diamond3";
    public const string Diamond4 = "com.example.apro.diamond4";

    /// <summary>
    /// Chest ids, paired with PlayerInfo.MainChest_Shop_N amounts; the switches compare these
    /// string values, not the constant names.
    /// </summary>
    public const string Chest1 = "com.example.apro.chest1a";
    public const string Chest2 = "com.example.apro.chest2a";
    public const string Chest3 = "com.example.apro.chest3a";
    public const string Chest4 = "com.example.apro.chest4a";

    /// <summary>
    /// Id of the product that sets the "ads" PlayerPrefs key to 1 and destroys the ads when
    /// unlocked.
    /// </summary>
    public const string ads = "com.example.apro.adsa";

    /// <summary>
    /// Guards the one-time registration in init; being static, it stays set for the rest of the app
    /// session.
    /// </summary>
    private static bool IsInitialized = false;

    private static System.Action<IOSStoreKitVerificationResponse> OnVerificationCompleteAction;
    private static System.Action<ISN_Result> OnStoreKitInitCompleteAction;
    private static System.Action<IOSStoreKitResult> OnTransactionCompleteAction;
    private static System.Action<IOSStoreKitRestoreResult> OnRestoreCompleteAction;


    private static Dictionary<string, int> PremiumCoins;
    private static Dictionary<string, int> PremiumDimanond;


    /// <summary>
    /// May be called repeatedly: the guarded block runs only on the first call, because subscribing
    /// the handlers again with += would make each event invoke them twice and grant a purchase
    /// twice.
    /// </summary>
    public static void init() {

        if (!IsInitialized) {

            // On the first run, product ids are added in this call before LoadStore below.
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(coin1);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(coin2);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(coin3);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(coin4);


            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Diamond1);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Diamond2);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Diamond3);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Diamond4);

            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Chest1);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Chest2);;
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Chest3);
            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(Chest4);

            ISN_Singleton<IOSInAppPurchaseManager>.Instance.AddProductId(ads);


            // The handlers are static methods of this class, so they stay subscribed for the
            // session; nothing here unsubscribes them.
            IOSInAppPurchaseManager.OnVerificationComplete += HandleOnVerificationComplete;

            IOSInAppPurchaseManager.OnStoreKitInitComplete += OnStoreKitInitComplete;

            IOSInAppPurchaseManager.OnTransactionComplete += OnTransactionComplete;

            IOSInAppPurchaseManager.OnRestoreComplete += OnRestoreComplete;

         


            IsInitialized = true;
        }

       
        // Outside the guard, so every call to init loads the store again; the result arrives in
        // OnStoreKitInitComplete.
        ISN_Singleton<IOSInAppPurchaseManager>.Instance.LoadStore();
    }

    /// <summary>
    /// Only starts the purchase and returns nothing; the outcome comes back through
    /// OnTransactionComplete, which credits the player on Purchased or Restored. The id is passed
    /// through unchecked, and only the constants above are matched by UnlockProducts.
    /// </summary>
    public static void buyItem(string productId) {

        ISN_Singleton<IOSInAppPurchaseManager>.Instance.BuyProduct(productId);
    }

    /// <summary>
    /// Reverses the effect of the one product recorded in lastTransaction: gold, diamonds or chests
    /// are reduced by the same PlayerInfo amount UnlockProducts added, or the ads flag goes back to
    /// 0 and the banner is shown. Only the latest unlock is remembered, since each UnlockProducts
    /// call overwrites the field. Example: after coin2 then Diamond1, lastTransaction is Diamond1,
    /// so only MainDiamond_Shop_1 is reduced.
    /// </summary>
    public static void RestoreLastTranction()
    {
        // An empty id means nothing to reverse; an id matching no case falls through the switch
        // and stays in lastTransaction.
        if (PlayerInfo._instance.lastTransaction != string.Empty)
        {
           


                switch (PlayerInfo._instance.lastTransaction)
                {

                    case PaymentManager.ads:

                        // Writes 0 to the same key that UnlockProducts sets to 1 for the ads
                        // product.
                        PlayerPrefs.SetInt("ads", 0);
                        // Clearing the id in every case means a second call finds it empty and
                        // does not reduce the same amount again.
                        PlayerInfo._instance.lastTransaction = string.Empty;

                        ADSManager._ADSManager.ShowBanner();


                        break;

                    case PaymentManager.coin1:


                     
                        PlayerInfo._instance.ReduceMoneyByAmount(PlayerInfo.MainGold_Shop_1);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;

                    case PaymentManager.coin2:

                    
                        PlayerInfo._instance.ReduceMoneyByAmount(PlayerInfo.MainGold_Shop_2);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;
                    case PaymentManager.coin3:

                       
                        PlayerInfo._instance.ReduceMoneyByAmount(PlayerInfo.MainGold_Shop_3);

                       

                        PlayerInfo._instance.lastTransaction = string.Empty;
                        break;

                    case PaymentManager.coin4:


                       
                        PlayerInfo._instance.ReduceMoneyByAmount(PlayerInfo.MainGold_Shop_4);

                        PlayerInfo._instance.lastTransaction = string.Empty;
                        break;


                    case PaymentManager.Diamond1:

                       
                        PlayerInfo._instance.Reduce_DiamondByAmount(PlayerInfo.MainDiamond_Shop_1);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;

                    case PaymentManager.Diamond2:

                     
                        PlayerInfo._instance.Reduce_DiamondByAmount(PlayerInfo.MainDiamond_Shop_2);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;


                    case PaymentManager.Diamond3:

                        
                        PlayerInfo._instance.Reduce_DiamondByAmount(PlayerInfo.MainDiamond_Shop_3);

                        PlayerInfo._instance.lastTransaction = string.Empty;
                        break;

                    case PaymentManager.Diamond4:

                      
                        PlayerInfo._instance.Reduce_DiamondByAmount(PlayerInfo.MainDiamond_Shop_4);

                        PlayerInfo._instance.lastTransaction = string.Empty;
                        break;

                    case PaymentManager.Chest1:

                      
                        PlayerInfo._instance.ReduceChestsByAmount(PlayerInfo.MainChest_Shop_1);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;

                    case PaymentManager.Chest2:

                      
                        PlayerInfo._instance.ReduceChestsByAmount(PlayerInfo.MainChest_Shop_2);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;

                    case PaymentManager.Chest3:


                       
                        PlayerInfo._instance.ReduceChestsByAmount(PlayerInfo.MainChest_Shop_3);

                        PlayerInfo._instance.lastTransaction = string.Empty;

                        break;
                    case PaymentManager.Chest4:

                     
                        PlayerInfo._instance.ReduceChestsByAmount(PlayerInfo.MainChest_Shop_4);

                        PlayerInfo._instance.lastTransaction = string.Empty;
                        break;
                }

            

        }
    }


    //--------------------------------------
    // Event Handlers
    //--------------------------------------
    private static void UnlockProducts(string productIdentifier)
    {
        // Credits the PlayerInfo amount tied to the product id and records the id as
        // lastTransaction for RestoreLastTranction. It is called for both Purchased and Restored
        // states, so a restored transaction credits again. An unknown id matches no case: nothing
        // is credited and lastTransaction keeps its previous value.
        switch (productIdentifier)
        {

            case PaymentManager.ads:

                // RestoreLastTranction undoes these two effects by writing 0 to this key and
                // showing the banner.
                PlayerPrefs.SetInt("ads", 1);
                PlayerInfo._instance.lastTransaction = PaymentManager.ads;

                ADSManager._ADSManager.DestroyADS();

                break;

            case PaymentManager.coin1:

              
                PlayerInfo._instance.increaseMoneyByAmount_Fixed(PlayerInfo.MainGold_Shop_1);
                PlayerInfo._instance.lastTransaction = PaymentManager.coin1;

                break;

            case PaymentManager.coin2:

               
                PlayerInfo._instance.increaseMoneyByAmount_Fixed(PlayerInfo.MainGold_Shop_2);
                PlayerInfo._instance.lastTransaction = PaymentManager.coin2;

                break;

            case PaymentManager.coin3:

               
                PlayerInfo._instance.increaseMoneyByAmount_Fixed(PlayerInfo.MainGold_Shop_3);
                PlayerInfo._instance.lastTransaction = PaymentManager.coin3;
                break;

            case PaymentManager.coin4:

                
                PlayerInfo._instance.increaseMoneyByAmount_Fixed(PlayerInfo.MainGold_Shop_4);
                PlayerInfo._instance.lastTransaction = PaymentManager.coin4;
                break;


            case PaymentManager.Diamond1:

               
                PlayerInfo._instance.increase_DiamonByAmount(PlayerInfo.MainDiamond_Shop_1);
                PlayerInfo._instance.lastTransaction = PaymentManager.Diamond1;
                break;

            case PaymentManager.Diamond2:

               
                PlayerInfo._instance.increase_DiamonByAmount(PlayerInfo.MainDiamond_Shop_2);
                PlayerInfo._instance.lastTransaction = PaymentManager.Diamond2;
                break;

            case PaymentManager.Diamond3:

              
                PlayerInfo._instance.increase_DiamonByAmount(PlayerInfo.MainDiamond_Shop_3);
                PlayerInfo._instance.lastTransaction = PaymentManager.Diamond3;
                break;

            case PaymentManager.Diamond4:

                
                PlayerInfo._instance.increase_DiamonByAmount(PlayerInfo.MainDiamond_Shop_4);
                PlayerInfo._instance.lastTransaction = PaymentManager.Diamond4;
                break;

            case PaymentManager.Chest1:

               
                PlayerInfo._instance.increaseChestsByAmount(PlayerInfo.MainChest_Shop_1);
                PlayerInfo._instance.lastTransaction = PaymentManager.Chest1;

                break;

            case PaymentManager.Chest2:

               
                PlayerInfo._instance.increaseChestsByAmount(PlayerInfo.MainChest_Shop_2);
                PlayerInfo._instance.lastTransaction = PaymentManager.Chest2;

                break;

            case PaymentManager.Chest3:

              
                PlayerInfo._instance.increaseChestsByAmount(PlayerInfo.MainChest_Shop_3);
                PlayerInfo._instance.lastTransaction = PaymentManager.Chest3;

                break;
            case PaymentManager.Chest4:

              
                PlayerInfo._instance.increaseChestsByAmount(PlayerInfo.MainChest_Shop_4);
                PlayerInfo._instance.lastTransaction = PaymentManager.Chest4;
                break;
        }
    }


    /// <summary>
    /// Logs the product and state, then dispatches on state: Purchased and Restored go to
    /// UnlockProducts, while Deferred and Failed change no player data.
    /// </summary>
    private static void OnTransactionComplete(IOSStoreKitResult result)
    {
        ISN_Logger.Log("OnTransactionComplete: " + result.ProductIdentifier, LogType.Log);
        ISN_Logger.Log("OnTransactionComplete: state: " + result.State, LogType.Log);

        switch (result.State)
        {
            case InAppPurchaseState.Purchased:
            case InAppPurchaseState.Restored:

                UnlockProducts(result.ProductIdentifier);

              
                break;
            case InAppPurchaseState.Deferred:
                //Do Nothing, Waitng user answer on “Ask to buy” dialog
                break;
            case InAppPurchaseState.Failed:

                // result.Error is read only in the Failed branch.
                ISN_Logger.Log("Transaction failed with error, code: " + result.Error.Code, LogType.Log);
                ISN_Logger.Log("Transaction failed with error, description: " + result.Error.Description, LogType.Log);


                break;
        }

        // The popup appears for every state except Failed, including Deferred, where nothing has
        // been unlocked yet.
        if (result.State == InAppPurchaseState.Failed)
        {

        }
        else
        {
            IOSNativePopUpManager.showMessage("TransactionComplete", "TransactionComplete");
        }
    }

    /// <summary>
    /// On success shows a popup and then calls RestoreLastTranction, which acts on whatever id
    /// UnlockProducts last recorded. A failed restore shows nothing and changes no data.
    /// </summary>
    private static void OnRestoreComplete(IOSStoreKitRestoreResult res) 
    {
        if (res.IsSucceeded) {
            IOSNativePopUpManager.showMessage("Success", "Restore Compleated");

          
            RestoreLastTranction();

        } else {

        }
    }

    /// <summary>
    /// Shows the verification status in a popup and logs the raw JSON; no product is unlocked or
    /// reversed here.
    /// </summary>
    private static void HandleOnVerificationComplete(IOSStoreKitVerificationResponse response) 
    {
        IOSNativePopUpManager.showMessage("Verification", "Transaction verification status: " + response.status.ToString());

        ISN_Logger.Log("ORIGINAL JSON: " + response.originalJSON, LogType.Log);
    }

    /// <summary>
    /// On success counts the products whose IsAvaliable is true and logs that count; for example,
    /// three available products log 3. A failed init is ignored.
    /// </summary>
    private static void OnStoreKitInitComplete(ISN_Result result) {
        if (result.IsSucceeded) {
            int AVC = 0;
            foreach (IOSProductTemplate p in IOSInAppPurchaseManager.instance.Products) {
                if (p.IsAvaliable) {
                    AVC++;
                }
            }

            ISN_Logger.Log("StoreKit Init Succeeded Available products count: " + AVC, LogType.Log);
        } else {

        }
    }
}
