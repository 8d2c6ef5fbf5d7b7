/// <summary>
/// Plain data holder pairing a string cardId with seven integer fields and no logic.
/// </summary>
public class ClientCaptrueMonsterCtrl
{
    public ClientCaptrueMonsterCtrl()
    {
    }

    public string cardId;
    public int geniusBall;
    public int grandBall;
    public int isDeep;
    public int isMargin;
    public int isMiddle;
    public int keepSecond;
    public int superBall;
}
