// Stand-in for Prime31's GooglePurchase and GoogleSkuInfo (billing; not rebuilt).
public class GooglePurchase
{
    public string productId, orderId, purchaseToken, developerPayload, originalJson, signature;
    public long purchaseTime;

    public override string ToString() => originalJson;
}

public class GoogleSkuInfo
{
    public string productId, title, price;
}
