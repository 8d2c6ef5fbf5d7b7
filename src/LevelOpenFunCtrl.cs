/// <summary>
/// Plain data record pairing an open level and type code with icon and name strings.
/// </summary>
public class LevelOpenFunCtrl
{
	public string functionIcon;

	public string functionName;

	public int functionType;

	public int openLevel;
}
