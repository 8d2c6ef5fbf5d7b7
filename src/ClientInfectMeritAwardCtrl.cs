/// <summary>
/// Plain data record of level, merit and a purchase cap, plus a drop id string.
/// </summary>
public class ClientInfectMeritAwardCtrl
{
	public int level;

	public int merit;

	public int maxPurchase;

	public string dropId;
}
