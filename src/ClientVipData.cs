using UnityEngine;
using System.Collections.Generic;

public class ClientVipData : ClientDataBase
{
    private static ClientVipData instance;

    public Dictionary<string, ClientVipCtrl> vipDic;

    private string key = "vip_md5";

    public static ClientVipData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientVipData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        vipDic = new Dictionary<string, ClientVipCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        vipDic = JsonUtil.DeserializeObject<Dictionary<string, ClientVipCtrl>>(ta.text);
    }

    /// <summary>
    /// vipList 按 VIP 等级排列，第 vipLevel 项即该等级每天可买的进入次数。
    /// </summary>
    public int GetBuyEnterBattleCount(int vipLevel)
    {
        return int.Parse(vipDic["buyEnterBattle"].vipList[vipLevel]);
    }
}
