/// <summary>
/// 进行中的活动：神秘商店打折（MysteryDiscount 为百分比，80 即八折）。
/// </summary>
public class GameActivities
{
    private static GameActivities instance;

    public bool CanMystery;
    public int MysteryDiscount;

    /// <summary>
    /// Created on first access. The fields keep their defaults, false and 0, until something sets
    /// them.
    /// </summary>
    public static GameActivities Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameActivities();
            }
            return instance;
        }
    }
}
