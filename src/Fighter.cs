/// <summary>
/// 出战的一只宠物：卡牌 id。
/// </summary>
public class Fighter
{
    public string cardId;
}
