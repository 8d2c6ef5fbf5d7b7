using UnityEngine;
using System.Collections.Generic;

public class ClientEquipment : ClientDataBase
{
    private static ClientEquipment instance;

    public Dictionary<string, ClientEquipmentCtrl> equipDic;

    private string key = "equipment_md5";

    public static ClientEquipment Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientEquipment();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        equipDic = new Dictionary<string, ClientEquipmentCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        equipDic = JsonUtil.DeserializeObject<Dictionary<string, ClientEquipmentCtrl>>(ta.text);
    }

    public ClientEquipmentCtrl GetEquipCtrl(string id)
    {
        return equipDic[id];
    }
}
