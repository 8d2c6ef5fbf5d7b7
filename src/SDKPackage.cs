/// <summary>
/// 发给服务器的渠道登录/下单信息。money、title、productId 只在下单时用。
/// </summary>
public class SDKPackage
{
    public EnLoginType enLoginType;
    /// <summary>
    /// The base login puts the device id in both uuId and userId.
    /// </summary>
    public string uuId;
    public string userId;
    /// <summary>
    /// Holds the SDKPlatformType's integer value as text, as SDKPlatformBase.Login fills it.
    /// </summary>
    public string platformType;
    public string sessionOrToken;
    public string email;
    public string userName;
    public int money;
    public string title;
    public string productId;
}
