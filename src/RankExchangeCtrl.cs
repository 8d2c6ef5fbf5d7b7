/// <summary>
/// Plain record of a dropId string and three ints: level, purchase and score.
/// </summary>
public class RankExchangeCtrl
{
	public string dropId;

	public int level;

	public int purchase;

	public int score;
}
