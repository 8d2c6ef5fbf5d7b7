/// <summary>
/// Plain data record of four integers: costType, cost, exp, contribution.
/// </summary>
public class ClientUnionDonateCtrl  {
    public int costType;
    public int cost;
    public int exp;
    public int contribution;
}
