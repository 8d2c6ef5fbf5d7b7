/// <summary>
/// Field-only record with a drop id, an int expiry time and an int payment amount.
/// </summary>
public class PayCtrl
{
    public string dropId;

    public int expireTime;

    public int payMoney;
}
