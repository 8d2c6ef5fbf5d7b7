/// <summary>
/// Plain data holder of card ids, a blackCardId and maxGold.
/// </summary>
public class ClientMegaCtrl
{
    public ClientMegaCtrl()
    {
    }

    public string[] cardIds;
    public string blackCardId;
    public int maxGold;
}
