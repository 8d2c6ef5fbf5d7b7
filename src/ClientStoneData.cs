using UnityEngine;
using System.Collections.Generic;

public class ClientStoneData : ClientDataBase
{
    private static ClientStoneData instance;

    public Dictionary<string, ClientStoneAttributeCtrl[]> stoneDic;

    private string key = "stone_md5";

    public static ClientStoneData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientStoneData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        stoneDic = new Dictionary<string, ClientStoneAttributeCtrl[]>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        stoneDic = JsonUtil.DeserializeObject<Dictionary<string, ClientStoneAttributeCtrl[]>>(ta.text);
    }

    /// <summary>
    /// 每种宝石按等级排列，第 level 级在下标 level-1。
    /// </summary>
    public ClientStoneAttributeCtrl GetStoneCtrl(string id, int level)
    {
        return stoneDic[id][level - 1];
    }
}
