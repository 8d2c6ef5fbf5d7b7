/// <summary>
/// Groups two PayCtrl entries, one held in week and one in month, with no behavior of its own.
/// </summary>
public class ClientChargeEspCtrl
{
    public PayCtrl week;

    public PayCtrl month;
}
