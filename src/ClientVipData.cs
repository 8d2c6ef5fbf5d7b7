public class ClientVipData : ClientDicData<ClientVipData, ClientVipCtrl>
{
    public ClientVipData()
    {
        key = "vip_md5";
    }

    /// <summary>
    /// vipList 按 VIP 等级排列，第 vipLevel 项即该等级每天可买的进入次数。
    /// </summary>
    public int GetBuyEnterBattleCount(int vipLevel)
    {
        return int.Parse(dic["buyEnterBattle"].vipList[vipLevel]);
    }
}
