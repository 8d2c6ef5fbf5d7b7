/// <summary>
/// Field-only charge entry whose type is a PayCardType value, holding texts, a gem count and an int
/// money value.
/// </summary>
public class ClientChargeCtrlNew
{
    public string desc;

    public string etc;

    public int gemsCount;

    public string title;

    public int money;

    public PayCardType type;
}
