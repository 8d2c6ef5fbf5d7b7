/// <summary>
/// 神秘商店的一格：flag 为 mystery_shop 表的 id，time 为还能买的次数（0 即售完）。
/// </summary>
public class MysteryShopCtrl
{
    public string flag;
    public int time;
}
