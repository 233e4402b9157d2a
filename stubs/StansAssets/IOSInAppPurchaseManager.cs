// Stand-in for Stan's Assets iOS Native billing (IOSInAppPurchaseManager, StoreKit results): a plain billing stand-in.
// It answers unpaid: every purchase fails as cancelled by the player. Only a test's own call may complete one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ISN_Singleton<T> where T : class, new()
{
    static T instance;

    internal static void StandInReset()
    {
        instance = null;
    }

    public static T Instance
    {
        get
        {
            // The instance is made with plain new. Stan's Assets' singleton is a component,
            // created on a new GameObject.
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

public class ISN_Error
{
    public int Code { get; private set; }
    public string Description { get; private set; }

    public ISN_Error(int code, string description)
    {
        Code = code;
        Description = description;
    }
}

public class ISN_Result
{
    public ISN_Error Error { get; private set; }

    public bool IsSucceeded
    {
        get { return Error == null; }
    }

    public ISN_Result(ISN_Error error)
    {
        Error = error;
    }
}

public enum InAppPurchaseState
{
    Purchased,
    Restored,
    Deferred,
    Failed
}

public enum IOSTransactionErrorCode
{
    SKErrorPaymentCanceled = 2
}

public class IOSStoreKitResult : ISN_Result
{
    public string ProductIdentifier { get; private set; }
    public InAppPurchaseState State { get; private set; }

    public IOSStoreKitResult(string productIdentifier, InAppPurchaseState state, ISN_Error error) : base(error)
    {
        ProductIdentifier = productIdentifier;
        State = state;
    }
}

public class IOSStoreKitRestoreResult : ISN_Result
{
    public IOSStoreKitRestoreResult(ISN_Error error) : base(error)
    {
    }
}

public class IOSStoreKitVerificationResponse
{
    public int status;
    public string originalJSON;
}

public class IOSProductTemplate
{
    public bool IsAvaliable { get; private set; }

    public IOSProductTemplate(bool isAvaliable)
    {
        IsAvaliable = isAvaliable;
    }
}

public class IOSInAppPurchaseManager : ISN_Singleton<IOSInAppPurchaseManager>
{
    public static event Action<IOSStoreKitVerificationResponse> OnVerificationComplete;
    public static event Action<ISN_Result> OnStoreKitInitComplete;
    public static event Action<IOSStoreKitResult> OnTransactionComplete;
    public static event Action<IOSStoreKitRestoreResult> OnRestoreComplete;

    internal static new void StandInReset()
    {
        ISN_Singleton<IOSInAppPurchaseManager>.StandInReset();
        OnVerificationComplete = null;
        OnStoreKitInitComplete = null;
        OnTransactionComplete = null;
        OnRestoreComplete = null;
    }

    public static IOSInAppPurchaseManager instance
    {
        get { return Instance; }
    }

    public List<IOSProductTemplate> Products = new List<IOSProductTemplate>();

    /// <summary>
    /// The product id is ignored, so each call only adds an available template that has no id. The
    /// real manager keeps the id so that it can fetch the product's details from the store.
    /// </summary>
    public void AddProductId(string productId)
    {
        Products.Add(new IOSProductTemplate(true));
    }

    /// <summary>
    /// Reports success at once without fetching any product from the App Store, unlike the real
    /// LoadStore, which answers only after the store replies.
    /// </summary>
    public void LoadStore()
    {
        if (OnStoreKitInitComplete != null)
        {
            OnStoreKitInitComplete(new ISN_Result(null));
        }
    }

    /// <summary>The player does not pay: the transaction fails as cancelled.</summary>
    public void BuyProduct(string productId)
    {
        ISN_Logger.Log("BuyProduct " + productId + ": unpaid", LogType.Log);
        if (OnTransactionComplete != null)
        {
            OnTransactionComplete(new IOSStoreKitResult(productId, InAppPurchaseState.Failed, new ISN_Error((int)IOSTransactionErrorCode.SKErrorPaymentCanceled, "Payment cancelled")));
        }
    }

    /// <summary>For tests only: completes a purchase of the product as if it were paid. Nothing in the program calls it.</summary>
    public static void StandInCompletePurchase(string productId)
    {
        if (OnTransactionComplete != null)
        {
            OnTransactionComplete(new IOSStoreKitResult(productId, InAppPurchaseState.Purchased, null));
        }
    }
}
