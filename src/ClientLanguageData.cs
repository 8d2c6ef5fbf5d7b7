using UnityEngine;
using System.Collections.Generic;

public class ClientLanguageData : ClientDataBase
{
    private static ClientLanguageData instance;

    public Dictionary<string, string> languageDic;

    private string key = "language_md5";

    public static ClientLanguageData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientLanguageData();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        languageDic = new Dictionary<string, string>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        languageDic = JsonUtil.DeserializeObject<Dictionary<string, string>>(ta.text);
    }

    public string GetLanguage(GameLanguage lang)
    {
        return languageDic[lang.ToString()];
    }
}
