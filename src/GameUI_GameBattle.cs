/*
 * Enter and sweep requests for a stage. EnterBattle sends through ServerBattle, and its handler
 * stores the record and st and loads both fighter sides into FightData. It then queues every
 * fighter's pet bundle plus the battlefield bundle for download, leaving the target scene name in
 * GameUI_CallBack. QuickFight does the same bookkeeping for a sweep and shows its drops on the
 * given panel.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 关卡战斗入口：进入战斗（取战斗数据、下载资源后载入战斗场景）和扫荡。
/// </summary>
public class GameUI_GameBattle : MonoBehaviour
{
    public static GameUI_GameBattle Ins;

    public string battleScene = "Battle";

    void Awake()
    {
        Ins = this;
    }

    public void EnterBattle(string battleId, string fieldId)
    {
        ServerBattle.Instance.Battle(battleId, fieldId, EnterBattleHandler);
    }

    private void EnterBattleHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return;
        }
        JObject reply = JsonUtil.DeserializeObject<JObject>(res.value);
        ServerBattle.Instance.SetRecord(reply);
        GamePlayer.Instance.data.st = (int)reply["st"];
        FightData.Ins.InitPlayerData(reply["player"].ToObject<FightDataCtrl>());
        FightData.Ins.InitPVEEnemyData(reply["enemy"].ToObject<List<FightDataCtrl>>());
        // 先下载双方宠物和战场，全部下完后由 GameUI_CallBack 载入战斗场景。
        List<BundleData> bundles = new List<BundleData>();
        // Copied into a new list so that adding the player side leaves FightData's enemy list
        // unchanged. With two enemy sides of three fighters and a player side of four, eleven
        // bundles are queued: ten pets and one battlefield.
        List<FightDataCtrl> sides = new List<FightDataCtrl>(FightData.Ins.enemyPVEFightDatas);
        sides.Add(FightData.Ins.playerFightDatas);
        foreach (FightDataCtrl side in sides)
        {
            foreach (Fighter f in side.fighters)
            {
                // Fighters sharing a cardId each add an entry; the list is not deduplicated.
                bundles.Add(new BundleData { type = BundleType.Pet, modName = f.cardId });
            }
        }
        // ServerBattle.Battle attaches battleId with AddArg, and the first entry of res.args names
        // the battlefield bundle.
        bundles.Add(new BundleData { type = BundleType.BattleField, modName = (string)res.args[0] });
        // Set before StartLoad so the scene name is in place by the time the download finishes.
        GameUI_CallBack.Instance.waitLevel = battleScene;
        DownloadAssetAndScene.ins.StartLoad(bundles);
    }

    /// <summary>
    /// 扫荡 count 次：回来后更新次数、体力和经验，在 panel 上显示掉落并刷新次数。
    /// </summary>
    public void QuickFight(string fieldId, int count, GameObject panel)
    {
        ServerBattle.Instance.Sweep(fieldId, count, delegate(Response res)
        {
            if (res.errorMsg != GameErrorType.NO_ERROR)
            {
                return;
            }
            JObject reply = JsonUtil.DeserializeObject<JObject>(res.value);
            ServerBattle.Instance.SetRecord(reply);
            GamePlayer.Instance.data.st = (int)reply["st"];
            GamePlayer.Instance.data.exp = (int)reply["exp"];
            GameTools.ShowDrops(reply["drops"].ToObject<List<GameDropCtrl>>(), panel.transform);
            // The panel must carry GameUI_GuanQiaChildCtrl, or this line throws after the drops
            // are already shown.
            panel.GetComponent<GameUI_GuanQiaChildCtrl>().RefreshCount();
        });
    }
}
