/// <summary>
/// Holds gold, level, exp and a DropCtrl list as a result.
/// </summary>
public class ServerEliteBattleFeedBack
{
    public int gold;
    public int level;
    public int exp;
    public System.Collections.Generic.List<DropCtrl> drop;
}
