/// <summary>
/// Pairs a string dropId with an int point in a plain record that has no methods.
/// </summary>
public class ClientDailyQuestDropCtrl
{
	public string dropId;

	public int point;
}
