/*
 * Plain holder for one drop entry: type, id, count, probability and level.
 */
#region 客户端掉落控制===
public class ClientDropCtrl
{
    public int count;
    public string type;
    public string id;
    public int probability;
    public int level;
}
#endregion
