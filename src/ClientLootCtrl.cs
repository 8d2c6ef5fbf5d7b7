/// <summary>
/// Plain data record of a drop id with gold, exp and brandCost amounts.
/// </summary>
public class ClientLootCtrl
{
	public ClientLootCtrl()
	{
	}

	public string dropId;
	public int gold;
	public int exp;
	public int brandCost;
}
