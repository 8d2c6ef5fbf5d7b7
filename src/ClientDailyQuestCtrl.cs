/// <summary>
/// Holds six public fields, two ints and four strings, with no methods or logic.
/// </summary>
public class ClientDailyQuestCtrl
{
	public int count;

	public string flag;

	public string icon;

	public string intro;

	public string name;

	public int point;
}
