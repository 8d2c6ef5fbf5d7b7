using UnityEngine;
using System.Collections.Generic;

public class ClientSkillData : ClientDataBase
{
    private static ClientSkillData instance;

    public Dictionary<string, ClientSkillCtrl> skillDic;

    private string key = "skill_md5";

    public static ClientSkillData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientSkillData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        skillDic = new Dictionary<string, ClientSkillCtrl>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        skillDic = JsonUtil.DeserializeObject<Dictionary<string, ClientSkillCtrl>>(ta.text);
    }

    public ClientSkillCtrl GetClientSkillCtrl(string id)
    {
        return skillDic[id];
    }
}
