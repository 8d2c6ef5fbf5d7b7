/// <summary>
/// Holds three integer fields with no behavior; callers set and read them directly.
/// </summary>
public class ClientGuildDataCtrl
{
	public int maxNum;

	public int exp;

	public int gold;
}
