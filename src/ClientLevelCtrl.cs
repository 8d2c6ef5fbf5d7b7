/// <summary>
/// Plain data record of six integer fields with no methods or computed values.
/// </summary>
public class ClientLevelCtrl
{
	public int levelExp;

	public int friend;

	public int leadership;

	public int sp;

	public int stamina;

	public int speed;
}
