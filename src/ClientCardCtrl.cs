/// <summary>
/// 宠物卡牌配置记录。
/// </summary>
public class ClientCardCtrl
{
    public string name;
    public string icon;
    public int quality;
}
