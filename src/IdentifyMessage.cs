/// <summary>
/// Plain data record of four integers and an item id string, with no logic.
/// </summary>
public class IdentifyMessage
{
	public int gold;

	public int itemCount;

	public string itemId;

	public int maximum;

	public int type;
}
