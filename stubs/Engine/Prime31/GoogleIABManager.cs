// Stand-in for Prime31's GoogleIABManager (billing; not rebuilt): the events GoogleIAB raises.
using System;
using System.Collections.Generic;

/// <summary>
/// A static class whose events fire only through these internal calls; Prime31's manager is a
/// MonoBehaviour that raises them from its native plugin's messages.
/// </summary>
public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() => billingSupportedEvent?.Invoke();
    internal static void BillingNotSupported(string error) => billingNotSupportedEvent?.Invoke(error);
    internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);
    internal static void QueryInventoryFailed(string error) => queryInventoryFailedEvent?.Invoke(error);
    internal static void PurchaseCompleteAwaitingVerification(string data, string signature) => purchaseCompleteAwaitingVerificationEvent?.Invoke(data, signature);
    internal static void PurchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
    internal static void PurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
    internal static void ConsumePurchaseSucceeded(GooglePurchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
    internal static void ConsumePurchaseFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
}
