/// <summary>
/// 玩家道具：神秘商店刷新令的数量（登录时随玩家数据发来，商店返回时更新）。
/// </summary>
public class GameItemData
{
    private static GameItemData instance;

    public int RefCount;

    /// <summary>
    /// Created on first access; RefCount is 0 until something sets it.
    /// </summary>
    public static GameItemData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameItemData();
            }
            return instance;
        }
    }
}
