/// <summary>
/// Plain data record pairing a level and a prestige value with a drop id string.
/// </summary>
public class ClientInfectPrestigeExchangeCtrl
{
	public int level;

	public int prestigeValue;

	public string dropId;
}
