/// <summary>
/// 充值到账通知。
/// </summary>
public class PayNotify
{
    /// <summary>
    /// Applied as the new gem balance, not added to the current one.
    /// </summary>
    public int gem;
    public int vipCharge;
    public int vipLevel;
    public int score;
    public string orderId;
}
