/// <summary>
/// Plain data record of four public integer fields, with no behavior of its own.
/// </summary>
public class ClientResetSkillCostCtrl  {
    public int baseRefreshGold;
    public int costGems;
    public int costRecoverItem;
    public int refreshGoldOns;
}
