/// <summary>
/// Stores two int fields, restraintNature and beenRestraintNature, with no logic relating them.
/// </summary>
public class ClientRestraintCtrl
{
	public int beenRestraintNature;

	public int restraintNature;
}
