/*
 * Filled by name from the login reply; missing ints become 0 and missing objects null.
 */
using System.Collections.Generic;

/// <summary>
/// 登录返回：玩家、配置版本、关卡、升级奖励、神秘商店刷新令数量。
/// </summary>
public class LoginInfo
{
    public GamePlayerData player;
    public int configVersion;
    public int refCount;
    public ServerBattleBase battle;
    public List<GameLevelUpCtrl> levelUp;
}
