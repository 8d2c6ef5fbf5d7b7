/*
 * Loads two JSON tables from an asset bundle into string-keyed dictionaries of SkillSectionCtrl
 * and SkillMaterialCtrl records, reached through one lazily created shared instance. Init
 * registers the object with InitData and starts both dictionaries empty. LoadConfig then replaces
 * each dictionary with the data read from the bundle entry named by sectionKey or natureKey.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClientSkillSectionData : ClientDataBase
{
    public static ClientSkillSectionData instance;

    public Dictionary<string, SkillSectionCtrl> allSkillSectionsDic;
    public Dictionary<string, SkillMaterialCtrl> allMaterialDic;

    private string sectionKey = "art_section_md5";
    private string natureKey = "art_section_nature_md5";
    /// <summary>
    /// Creates the instance with new on first read and returns that same object on every later
    /// read.
    /// </summary>
    public static ClientSkillSectionData Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new ClientSkillSectionData();
            }
            return instance;
        }
    }


    void Awake()
    {

    }

    void Update()
    {

    }

    public override void LoadConfig()
    {
        base.LoadConfig();
       
        // The cast expects the bundle entry to be a TextAsset, and its text is parsed as the whole
        // section table.
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(sectionKey);

        // Assigning replaces the empty dictionary made in Init rather than merging into it.
        this.allSkillSectionsDic = JsonUtil.DeserializeObject<Dictionary<string, SkillSectionCtrl>>(ta.text);

        ta = (TextAsset)InitData.Instance.bundle.Load(natureKey);
        this.allMaterialDic = JsonUtil.DeserializeObject<Dictionary<string, SkillMaterialCtrl>>(ta.text);



    }

    public override void Init()
    {
        base.Init();
        // Registration happens before the dictionaries are created, so a registered object can
        // briefly have null tables.
        InitData.Instance.clientDataList.Add(this);


        // Empty tables let lookups run before LoadConfig fills them; calling Init after LoadConfig
        // would throw the loaded data away.
        allSkillSectionsDic = new Dictionary<string, SkillSectionCtrl>();
        allMaterialDic = new Dictionary<string, SkillMaterialCtrl>();
    }
}

public class SkillSectionCtrl
{

    public int gold;
    public string itemId;
    public int mainCount;
    public int natureCount;
}

public class SkillMaterialCtrl
{

    public string field;
    public string itemId;
}
