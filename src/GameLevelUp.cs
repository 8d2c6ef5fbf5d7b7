/*
 * Keeps level-up reward entries in a list on a lazily made singleton. GetCtrl scans the list in
 * order and returns the first entry whose level matches, or null if none does, so callers must
 * check for null.
 */
using System.Collections.Generic;

/// <summary>
/// The player's level-up rewards, set from the login reply.
/// </summary>
public class GameLevelUp
{
    private static GameLevelUp instance;

    public List<GameLevelUpCtrl> datas = new List<GameLevelUpCtrl>();

    public static GameLevelUp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameLevelUp();
            }
            return instance;
        }
    }

    public GameLevelUpCtrl GetCtrl(int level)
    {
        foreach (GameLevelUpCtrl ctrl in datas)
        {
            if (ctrl.level == level)
            {
                return ctrl;
            }
        }
        return null;
    }
}
