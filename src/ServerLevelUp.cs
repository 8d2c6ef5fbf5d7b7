/*
 * Requests a level's reward through ServerHelper under message id 501. The reply handler parses
 * the drops and marks that level's GameLevelUpCtrl as got, adding one to
 * GameLevelUp.Instance.datas when GetCtrl finds none. It then raises
 * serverGetLevelUpPricesOKCallBack with the level and the drops.
 */
using System.Collections.Generic;

/// <summary>
/// Level-up reward requests: claiming a level's reward.
/// </summary>
public class ServerLevelUp
{
    private static ServerLevelUp instance;

    public delegate void ServerGetLevelUpPricesOKCallBack(int level, List<GameDropCtrl> drops);

    public event ServerGetLevelUpPricesOKCallBack serverGetLevelUpPricesOKCallBack;

    public static ServerLevelUp Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerLevelUp();
            }
            return instance;
        }
    }

    public void GetLevelUpPrices(int level)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("getLevelUpPrices");
        p.AddPair(level);
        // The level is kept as an arg too, since the handler reads it back from res.args[0] rather
        // than from the reply.
        p.AddArg(level);
        ServerHelper.Instance.Send(501, p, GetLevelUpPricesHandler);
    }

    /// <summary>
    /// The reply is the level's drops; the reward is marked got.
    /// </summary>
    private void GetLevelUpPricesHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            // On an error no reward is marked and the event is not raised, so listeners hear
            // nothing.
            return;
        }
        int level = (int)res.args[0];
        // res.value is read as a JSON list of drops; they go only to the event and are not stored
        // here.
        List<GameDropCtrl> drops = JsonUtil.DeserializeObject<List<GameDropCtrl>>(res.value);
        GameLevelUpCtrl ctrl = GameLevelUp.Instance.GetCtrl(level);
        if (ctrl == null)
        {
            ctrl = new GameLevelUpCtrl();
            ctrl.level = level;
            GameLevelUp.Instance.datas.Add(ctrl);
        }
        ctrl.haveGot = true;
        if (serverGetLevelUpPricesOKCallBack != null)
        {
            serverGetLevelUpPricesOKCallBack(level, drops);
        }
    }
}
