using System.Collections.Generic;

/// <summary>
/// 服务器发来的神秘商店：8 格（键 "1".."8"）、刷新倒计时（秒）、刷新令数量、折扣（0 为无活动）、钻石。
/// </summary>
public class ServerMysteryShop
{
    public Dictionary<string, MysteryShopCtrl> mysteryMap;
    public int cd;
    public int refCount;
    public int discount;
    public int gem;
}
