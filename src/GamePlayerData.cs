/// <summary>
/// 玩家数据（登录返回）。
/// </summary>
public class GamePlayerData
{
    /// <summary>
    /// An empty or null name sends a fresh login to the opening animation instead of the City
    /// scene.
    /// </summary>
    public string name;
    public int sex;
    public int role;
    public int playerLevel;
    public int exp;
    public int gem;
    public int money;
    public int crystal;
    public int vipLevel;
    public int vipCharge;
    public int st;
}
