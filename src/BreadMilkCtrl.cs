/// <summary>
/// Plain holder of three integer prices, with no behaviour of its own.
/// </summary>
public class BreadMilkCtrl
{
	public BreadMilkCtrl()
	{
	}

	public int milkPrice;
	public int breadPrice;
	public int masterballPrice;
}
