/// <summary>
/// Holds two float fields, efficiency and score, with no methods or validation.
/// </summary>
public class RankRatioCtrl
{
	public float efficiency;

	public float score;
}
