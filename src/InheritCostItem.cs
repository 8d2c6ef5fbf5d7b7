/// <summary>
/// Plain record of an item id with its cost and amount.
/// </summary>
public class InheritCostItem
{
	public InheritCostItem()
	{
	}
	public string itemId ;
	public int cost ;
	public int amount ;
	
}
