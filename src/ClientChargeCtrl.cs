/// <summary>
/// Field-only record holding a charge entry's title, its before and after recharge texts, an int
/// type and an int price.
/// </summary>
public class ClientChargeCtrl
{
    public string title;

    public string afterRechargeDesc;

    public string beforeRechargeDesc;

    public int type;

    public int rmbPrice;
}
