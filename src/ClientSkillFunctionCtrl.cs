/// <summary>
/// Field-only skill record; nature is an int array that stays null until assigned.
/// </summary>
public class ClientSkillFunctionCtrl
{
	public string name;

	public int target;

	public int[] nature;

	public int valueType;

	public int valueAmount;

	public string buffid;

	public int levelup;

	public int duration;
}
