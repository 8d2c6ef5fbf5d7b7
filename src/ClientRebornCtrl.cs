/// <summary>
/// Holds a level, two int limits and an array of ClientRebornStarCtrl entries that is null until
/// assigned.
/// </summary>
public class ClientRebornCtrl
{
	public ClientRebornStarCtrl[] star;

	public int level;

	public int star_max;

	public int reborn_maxcount;
}
