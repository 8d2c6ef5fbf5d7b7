/// <summary>
/// 服务器战斗结算里的一项掉落。
/// </summary>
public class DropCtrl
{
    public string dropId;
    public int dropType;
    public int number;
}
