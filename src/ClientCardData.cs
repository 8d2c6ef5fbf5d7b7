using UnityEngine;
using System.Collections.Generic;

public class ClientCardData : ClientDataBase
{
    private static ClientCardData instance;

    public Dictionary<string, ClientCardCtrl> cardDic;

    private string key = "card_md5";

    public static ClientCardData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientCardData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        cardDic = new Dictionary<string, ClientCardCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        cardDic = JsonUtil.DeserializeObject<Dictionary<string, ClientCardCtrl>>(ta.text);
    }

    public ClientCardCtrl GetClientCardCtrl(string id)
    {
        return cardDic[id];
    }
}
