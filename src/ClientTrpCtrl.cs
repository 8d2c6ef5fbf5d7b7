/// <summary>
/// Plain data record holding two integers, card and skill.
/// </summary>
public class ClientTrpCtrl  {
    public int card;
    public int skill;
}
