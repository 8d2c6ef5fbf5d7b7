/// <summary>
/// 一项掉落（奖励）：dropId 为配置表 id，dropType 为 DropType，number 为数量。
/// </summary>
public class GameDropCtrl
{
    public string dropId;
    public int dropType;
    public int number;
}
