/// <summary>
/// 关卡配置记录：mayDrop 的每项以两字母前缀分类（pe 宠物、sk 技能、eq 装备、it 道具）。
/// </summary>
public class ClientFieldCtrl
{
    public string fieldName;
    public int exp;
    public string[] mayDrop;
    public int price;
}
