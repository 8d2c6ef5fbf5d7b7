using UnityEngine;
using System.Collections.Generic;

public class ClientDialogData : ClientDataBase
{
    private static ClientDialogData instance;

    public Dictionary<string, ClientDialogCtrl[]> dialogDic;

    private string key = "dialog_md5";

    public static ClientDialogData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientDialogData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        dialogDic = new Dictionary<string, ClientDialogCtrl[]>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        dialogDic = JsonUtil.DeserializeObject<Dictionary<string, ClientDialogCtrl[]>>(ta.text);
    }

    public ClientDialogCtrl[] GetDialogById(string id)
    {
        return dialogDic[id];
    }
}
