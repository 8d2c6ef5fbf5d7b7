using UnityEngine;
using System.Collections.Generic;

public class ClientItemData : ClientDataBase
{
    private static ClientItemData instance;

    public Dictionary<string, ClientItemCtrl> itemDic;

    private string key = "item_md5";

    public static ClientItemData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientItemData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        itemDic = new Dictionary<string, ClientItemCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        itemDic = JsonUtil.DeserializeObject<Dictionary<string, ClientItemCtrl>>(ta.text);
    }

    public ClientItemCtrl GetClientItemCtrl(string id)
    {
        return itemDic[id];
    }
}
