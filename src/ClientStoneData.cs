/// <summary>
/// Stone attributes per stone id from "stone_md5", one array entry per level.
/// </summary>
public class ClientStoneData : ClientDicData<ClientStoneData, ClientStoneAttributeCtrl[]>
{
    public ClientStoneData()
    {
        key = "stone_md5";
    }

    /// <summary>
    /// 每种宝石按等级排列，第 level 级在下标 level-1。
    /// </summary>
    public ClientStoneAttributeCtrl GetStoneCtrl(string id, int level)
    {
        // Level 3 reads index 2. Level 0, or a level above the array length, throws
        // IndexOutOfRangeException.
        return dic[id][level - 1];
    }
}
