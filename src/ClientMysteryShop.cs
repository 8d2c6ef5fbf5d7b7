using UnityEngine;
using System.Collections.Generic;

public class ClientMysteryShop : ClientDataBase
{
    private static ClientMysteryShop instance;

    public Dictionary<string, ClientMysteryShopCtrl> dic;

    private string key = "mystery_shop_md5";

    public static ClientMysteryShop Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientMysteryShop();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        dic = new Dictionary<string, ClientMysteryShopCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        dic = JsonUtil.DeserializeObject<Dictionary<string, ClientMysteryShopCtrl>>(ta.text);
    }

}
