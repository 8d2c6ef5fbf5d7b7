/// <summary>
/// Plain offer record with prices, icon, content and start and end strings.
/// </summary>
public class ClientOpBuyCtrl
{
	public ClientOpBuyCtrl()
	{
	}

	public int buyTime;
	public string content;
	public string dropId;
	public string endTime;
	public string icon;
	public int price;
	public int promote;
	public string startTime;
}
