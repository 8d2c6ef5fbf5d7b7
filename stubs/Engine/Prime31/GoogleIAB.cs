// Stand-in for Prime31's GoogleIAB (billing; not rebuilt): it answers unpaid, owned purchases live in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

public static class GoogleIAB
{
    // Play Billing response codes.
    const int UserCanceled = 1, BillingUnavailable = 3, ItemAlreadyOwned = 7;

    static string publicKey;
    static readonly HashSet<string> paidOnce = new HashSet<string>();
    static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

    public static void init(string key)
    {
        publicKey = key;
        if (string.IsNullOrEmpty(key)) GoogleIABManager.BillingNotSupported("no public key");
        else GoogleIABManager.BillingSupported();
    }

    // Only a test's own call may use this; no start, setting or other class calls it.
    // Makes the next purchaseProduct(sku) succeed, once.
    public static void markPaidForTest(string sku) => paidOnce.Add(sku);

    public static void purchaseProduct(string sku, string developerPayload = "")
    {
        if (string.IsNullOrEmpty(publicKey)) { GoogleIABManager.PurchaseFailed("billing not initialised", BillingUnavailable); return; }
        if (owned.Any(p => p.productId == sku)) { GoogleIABManager.PurchaseFailed("item already owned: " + sku, ItemAlreadyOwned); return; }
        if (!paidOnce.Remove(sku)) { GoogleIABManager.PurchaseFailed("purchase not paid (billing stand-in)", UserCanceled); return; }
        var purchase = new GooglePurchase
        {
            productId = sku, orderId = "GPA." + Guid.NewGuid(), purchaseToken = Guid.NewGuid().ToString("N"),
            developerPayload = developerPayload, purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
        };
        purchase.originalJson = JsonConvert.SerializeObject(new { purchase.orderId, purchase.productId, purchase.purchaseTime, purchaseState = 0, purchase.developerPayload, purchase.purchaseToken });
        // Signed with the key given to init (HMAC-SHA256, base64): there is no Google signing key here.
        purchase.signature = Convert.ToBase64String(HMACSHA256.HashData(Encoding.UTF8.GetBytes(publicKey), Encoding.UTF8.GetBytes(purchase.originalJson)));
        owned.Add(purchase);
        GoogleIABManager.PurchaseCompleteAwaitingVerification(purchase.originalJson, purchase.signature);
        GoogleIABManager.PurchaseSucceeded(purchase);
    }

    public static void queryInventory(string[] skus)
    {
        if (string.IsNullOrEmpty(publicKey)) { GoogleIABManager.QueryInventoryFailed("billing not initialised"); return; }
        // No store catalogue here, so a sku has no price.
        GoogleIABManager.QueryInventorySucceeded(owned.ToList(), skus.Select(s => new GoogleSkuInfo { productId = s, title = s, price = "" }).ToList());
    }

    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = owned.FirstOrDefault(p => p.productId == sku);
        if (purchase == null) { GoogleIABManager.ConsumePurchaseFailed("item not owned: " + sku); return; }
        owned.Remove(purchase);
        GoogleIABManager.ConsumePurchaseSucceeded(purchase);
    }

    public static void consumeProducts(string[] skus)
    {
        foreach (string sku in skus) consumeProduct(sku);
    }
}
