/// <summary>
/// Plain data record holding two integers, exp and gold, with no behavior.
/// </summary>
public class RefineMessage
{
	public int exp;

	public int gold;
}
