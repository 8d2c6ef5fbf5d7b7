/// <summary>
/// 每日签到控制类
/// </summary>
#region 每日签到控制类 ===
public class ClientDailySignCtrl
{
    /// <summary>
    /// 次数
    /// </summary>
    public int count;

    /// <summary>
    /// 掉落ID
    /// </summary>
    public string dropId;

    /// <summary>
    /// vip翻倍倍数
    /// </summary>
    public int multiple;

    /// <summary>
    /// vip等级
    /// </summary>
    public int vipLevel;
}
#endregion
