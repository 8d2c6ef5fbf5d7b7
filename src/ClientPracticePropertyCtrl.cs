/// <summary>
/// Holds eight int arrays. Init allocates only tenacity_need_property as ten zeroed slots, so the
/// other seven stay null unless assigned, and calling Init again replaces that array with a fresh
/// zeroed one.
/// </summary>
public class ClientPracticePropertyCtrl
{
	public int[] tenacity_property;

	public int[] wreck_property;

	public int[] block_property;

	public int[] critical_property;

	public int[] tenacity_need_property;

	public int[] wreck_need_property;

	public int[] block_need_property;

	public int[] critical_need_property;

	public void Init()
	{
		this.tenacity_need_property = new int[10];
	}
}
