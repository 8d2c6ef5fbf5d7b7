/*
 * Fill turns a successful reply into player, refresh-count, stage and level-up state.
 * LoginResponse then either stops on a newer server config or routes by player name, while
 * LoginAgainHandler only fills. On an error reply Fill returns null and both entry points do
 * nothing more.
 */
using UnityEngine;

/// <summary>
/// 登录返回：填玩家数据；配置过期则提示并退出，否则新玩家看开场，老玩家进主城。
/// </summary>
public class LoginCtrl
{
    public static void LoginResponse(Response res)
    {
        LoginInfo info = Fill(res);
        if (info == null)
        {
            return;
        }
        // With a local version of 3 and a server version of 4, the restart notice shows and no
        // scene loads; equal or lower server versions continue.
        if (info.configVersion > InitData.Instance.configVersion)
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "The game data has been updated. Please restart the game.");
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            InitData.Instance.clientDataList[0].InitCallBack();
            return;
        }
        if (string.IsNullOrEmpty(info.player.name))
        {
            BeginAnimationCon.Ins.PlayOpening();
        }
        else
        {
            Application.LoadLevel("City");
        }
    }

    /// <summary>
    /// 重新登录：只刷新数据，留在当前场景
    /// </summary>
    public static void LoginAgainHandler(Response res)
    {
        Fill(res);
    }

    private static LoginInfo Fill(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return null;
        }
        LoginInfo info = JsonUtil.DeserializeObject<LoginInfo>(res.value);
        // Replaces the whole data object, so references held to the old GamePlayerData stop
        // tracking the player.
        GamePlayer.Instance.data = info.player;
        GameItemData.Instance.RefCount = info.refCount;
        // battle and levelUp keep their previous values when absent, while refCount is always
        // overwritten, with 0 when it is missing.
        if (info.battle != null)
        {
            GameBattles.Instance.battleBase = info.battle;
        }
        if (info.levelUp != null)
        {
            GameLevelUp.Instance.datas = info.levelUp;
        }
        return info;
    }
}
