/// <summary>
/// Groups six int arrays, which stay null until assigned because the class never allocates them.
/// </summary>
public class ClientPracticeLevelCtrl
{
	public int[] wreck_level;

	public int[] tenacity_level;

	public int[] block_level;

	public int[] critical_level;

	public int[] card_point;

	public int[] skill_point;
}
