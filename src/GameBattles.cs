/*
 * Holds the player's battle records in a lazily made singleton. Daily play and buy counts live in
 * daily_recored and are created on demand by GetDaily, so even reading counts can add empty
 * entries. Stars live in normal_recored; GetStar only reads them and returns 0 when anything is
 * missing.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家的关卡记录（登录时服务器发来）：每关每天可打 DailyCount 次，每买一次多 5 次。
/// </summary>
public class GameBattles
{
    public const int DailyCount = 10;

    private static GameBattles instance;

    public ServerBattleBase battleBase = new ServerBattleBase();

    public static GameBattles Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameBattles();
            }
            return instance;
        }
    }

    /// <summary>
    /// 今天这一关的次数记录，没有就新建。
    /// </summary>
    public ServerBattleDailyInfo GetDaily(string battleId, string fieldId)
    {
        if (battleBase.daily_recored == null)
        {
            battleBase.daily_recored = new Dictionary<string, Dictionary<string, ServerBattleDailyInfo>>();
        }
        if (!battleBase.daily_recored.ContainsKey(battleId))
        {
            battleBase.daily_recored[battleId] = new Dictionary<string, ServerBattleDailyInfo>();
        }
        if (!battleBase.daily_recored[battleId].ContainsKey(fieldId))
        {
            battleBase.daily_recored[battleId][fieldId] = new ServerBattleDailyInfo();
        }
        // The new ServerBattleDailyInfo is stored in the dictionary, so later writes to the
        // returned object stick.
        return battleBase.daily_recored[battleId][fieldId];
    }

    public int GetMaxCount(string battleId, string fieldId)
    {
        // With buyCount 2 the cap is 10 + 2*5 = 20.
        return DailyCount + GetDaily(battleId, fieldId).buyCount * 5;
    }

    public int GetNowCount(string battleId, string fieldId)
    {
        return GetDaily(battleId, fieldId).count;
    }

    public int GetStar(string battleId, string fieldId)
    {
        Dictionary<string, ServerBattleNormalInfo> fields;
        if (battleBase.normal_recored == null || !battleBase.normal_recored.TryGetValue(battleId, out fields) || !fields.ContainsKey(fieldId))
        {
            return 0;
        }
        return fields[fieldId].star;
    }

    /// <summary>
    /// 服务器回来的一关记录写回。
    /// </summary>
    public void SetRecord(string battleId, ServerBattleNormalRecord record)
    {
        // Only the daily play and buy counts are copied from the record; stars are left as they
        // were.
        ServerBattleDailyInfo daily = GetDaily(battleId, record.fieldId);
        daily.count = record.playCount;
        daily.buyCount = record.buyCount;
    }
}
