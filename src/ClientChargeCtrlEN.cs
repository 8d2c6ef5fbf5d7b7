/// <summary>
/// Field-only record for a charge entry with description texts, normal and first-time gem counts, a
/// float money value, platform code and product id.
/// </summary>
public class ClientChargeCtrlEN
{
    public string desc;

    public string firstDesc;

    public int firstGems;

    public int gems;

    public string icon;

    public float money;

    public int platform;

    public string productId;

    public string title;

    public int type;
}
