/// <summary>
/// One level-up reward: its level and whether the player has claimed it.
/// </summary>
public class GameLevelUpCtrl
{
    public int level;
    public bool haveGot;
}
