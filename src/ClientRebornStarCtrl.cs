/// <summary>
/// Field-only pair of int values, probability and star, with no range checks.
/// </summary>
public class ClientRebornStarCtrl
{
	public int probability;

	public int star;
}
