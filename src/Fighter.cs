/// <summary>
/// 出战的一只宠物：卡牌 id、等级和战斗数值。
/// </summary>
public class Fighter
{
    public string cardId;
    public int level;
    public int hp;
    public int attack;
    public int defense;
}
