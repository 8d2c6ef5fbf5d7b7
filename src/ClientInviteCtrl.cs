/// <summary>
/// Holds a single string array field that stays null until something assigns it.
/// </summary>
public class ClientInviteCtrl
{
	public string[] invite_award;
}
