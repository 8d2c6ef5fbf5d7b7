/// <summary>
/// Plain data record of integer stats plus monster and drop id strings, with no logic.
/// </summary>
public class ClientInfectMonsterCtrl
{
	public int lastBeatPrestige;

	public int normalBeatPrestige;

	public int level;

	public int quality;

	public int speed;

	public int totalPrestige;

	public string monsterId;

	public string zhaohuanDropId;
}
