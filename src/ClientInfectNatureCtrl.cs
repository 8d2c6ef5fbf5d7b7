/// <summary>
/// Plain data record with from and to range values, seconds, rate, quality and name.
/// </summary>
public class ClientInfectNatureCtrl
{
	public int appendFromRange;

	public int appendToRange;

	public int escapeSeconds;

	public int lastBeatRate;

	public int quality;

	public string name;
}
