/// <summary>
/// 玩家道具：神秘商店刷新令的数量（服务器随商店发来）。
/// </summary>
public class GameItemData
{
    private static GameItemData instance;

    public int RefCount;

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
