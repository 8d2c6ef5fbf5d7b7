/// <summary>
/// 当前玩家，data 由登录返回填入。
/// </summary>
public class GamePlayer
{
    private static GamePlayer instance;

    /// <summary>
    /// Created on first read; every later read returns the same object, whose data LoginCtrl
    /// replaces on each login.
    /// </summary>
    public static GamePlayer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GamePlayer();
            }
            return instance;
        }
    }

    public GamePlayerData data = new GamePlayerData();
}
