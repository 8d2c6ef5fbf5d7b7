using UnityEngine;
using System.Collections.Generic;

public class ClientBattleData : ClientDataBase
{
    private static ClientBattleData instance;

    public Dictionary<string, Dictionary<string, ClientFieldCtrl>> battleDic;

    private string key = "battle_md5";

    public static ClientBattleData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientBattleData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        battleDic = new Dictionary<string, Dictionary<string, ClientFieldCtrl>>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        battleDic = JsonUtil.DeserializeObject<Dictionary<string, Dictionary<string, ClientFieldCtrl>>>(ta.text);
    }

    public ClientFieldCtrl GetClientFieldCtrl(string battleId, string fieldId)
    {
        return battleDic[battleId][fieldId];
    }
}
