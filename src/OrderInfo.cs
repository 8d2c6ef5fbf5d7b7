/// <summary>
/// 交给渠道支付的订单。
/// </summary>
public class OrderInfo
{
    public int money;
    /// <summary>
    /// SDKManager and SDKPlatformBase log orders by orderId, money and orderTitle.
    /// </summary>
    public string orderId;
    public string orderTitle;
    public string appId;
    public string userId;
    public string productId;
}
