/// <summary>
/// Field-only record pairing a VIP level and money value with a description and a string array of
/// items.
/// </summary>
public class ClientVipDescCtrl
{
    public string des;

    public int vipLv;

    public int vipMoney;

    public string[] items;
}
