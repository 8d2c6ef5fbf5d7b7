/*
 * Builds the stage requests and applies their replies. Battle takes the chapter id from the
 * caller, while Sweep and BuyBattleFiveCount look it up from the stage with GetBattleId. Every
 * success reply passes through SetRecord, which stores the returned record under the reply's
 * battleId and hands it back.
 */
using Newtonsoft.Json.Linq;

/// <summary>
/// 关卡请求：进入战斗、扫荡、购买进入次数（每次 5 次）。
/// </summary>
public class ServerBattle
{
    private static ServerBattle instance;

    public delegate void ServerBattleBuyCountCallBack(string fieldId);
    public event ServerBattleBuyCountCallBack serverBattleBuyCountCallBack;

    public static ServerBattle Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerBattle();
            }
            return instance;
        }
    }

    /// <summary>
    /// 关卡所在的章节（从关卡表里找）。
    /// </summary>
    public string GetBattleId(string fieldId)
    {
        // Linear scan of the chapter table: the first chapter holding fieldId wins, and an unknown
        // stage yields an empty string that callers send as is.
        foreach (string battleId in ClientBattleData.Instance.dic.Keys)
        {
            if (ClientBattleData.Instance.dic[battleId].ContainsKey(fieldId))
            {
                return battleId;
            }
        }
        return string.Empty;
    }

    public int GetBattleBuyCount(string battleId, string fieldId)
    {
        return GameBattles.Instance.GetDaily(battleId, fieldId).buyCount;
    }

    public void Battle(string battleId, string fieldId, ResponseHandler handler)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("battle");
        p.AddPair(battleId);
        p.AddPair(fieldId);
        // battleId is also added with AddArg; GameUI_GameBattle takes res.args[0] as the
        // battlefield bundle name.
        p.AddArg(battleId);
        ServerHelper.Instance.Send(404, p, handler);
    }

    public void Sweep(string fieldId, int count, ResponseHandler handler)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("sweep");
        p.AddPair(GetBattleId(fieldId));
        p.AddPair(fieldId);
        p.AddPair(count);
        ServerHelper.Instance.Send(405, p, handler);
    }

    public void BuyBattleFiveCount(string fieldId)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("buyBattleCount");
        p.AddPair(GetBattleId(fieldId));
        p.AddPair(fieldId);
        ServerHelper.Instance.Send(406, p, BuyCountHandler);
    }

    private void BuyCountHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            // 购买被拒：等这次回复的处理函数不再等，也不往下走
            serverBattleBuyCountCallBack = null;
            return;
        }
        JObject reply = JsonUtil.DeserializeObject<JObject>(res.value);
        ServerBattleNormalRecord record = SetRecord(reply);
        GamePlayer.Instance.data.gem = (int)reply["gem"];
        // After a rejected purchase the event is empty, so subscribers must attach again to hear
        // of later purchases.
        if (serverBattleBuyCountCallBack != null)
        {
            // record.fieldId comes from the reply, so subscribers can match it against the stage
            // they show.
            serverBattleBuyCountCallBack(record.fieldId);
        }
    }

    /// <summary>
    /// 回复里的 battleId 和 record 写回玩家的关卡记录。
    /// </summary>
    public ServerBattleNormalRecord SetRecord(JObject reply)
    {
        // Enter, sweep and purchase replies all pass through here, so each must carry record and
        // battleId.
        ServerBattleNormalRecord record = reply["record"].ToObject<ServerBattleNormalRecord>();
        GameBattles.Instance.SetRecord((string)reply["battleId"], record);
        return record;
    }
}
