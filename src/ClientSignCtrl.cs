/// <summary>
/// Plain record of two strings, name and dropid, with no methods.
/// </summary>
public class ClientSignCtrl
{
	public string name;

	public string dropid;
}
