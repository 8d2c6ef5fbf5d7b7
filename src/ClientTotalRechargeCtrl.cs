/// <summary>
/// Plain data record pairing an integer val with a string dropId.
/// </summary>
public class ClientTotalRechargeCtrl  {
    public int val;
    public string dropId;
}
