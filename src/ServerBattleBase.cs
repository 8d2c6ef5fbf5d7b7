/*
 * Plain data holders for battle state: string-keyed last dungeon values, nested daily and normal
 * records, a fatigue count, and login battle results.
 */
using System.Collections.Generic;

public class ServerBattleBase
{
    public Dictionary<string, string> last_dungeon;
    /// <summary>
    /// Two-level lookup: an outer string key, then an inner string key, reaching daily counters.
    /// </summary>
    public Dictionary<string, Dictionary<string, ServerBattleDailyInfo>> daily_recored;
    public Dictionary<string, Dictionary<string, ServerBattleNormalInfo>> normal_recored;
    public int fatigue;
}

public class ServerBattleNormalInfo
{
    public bool finish;
    public int star;
}
public class ServerBattleDailyInfo
{
    public int count;
    public int buyCount;
    public bool vip_reset;
}
public class LoginBattle
{
    public bool drop;//掉寶
    public string monsterId;//消滅怪物

}

public class ServerBattleNormalRecord
{
    public int playCount;
    public int buyCount;
    public int star;
    public string fieldId;
}
