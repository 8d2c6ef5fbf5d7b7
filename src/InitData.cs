/*
 * Startup holder kept across scenes. Awake fixes a persistent device id, reads the stored config
 * version and opens the Config bundle beside the app. It then runs each table's Init and finally
 * LoadConfig on every entry in clientDataList. LoginCtrl compares configVersion with the server's
 * and uses clientDataList[0].
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// 游戏启动数据：设备号、配置包、所有配置表。醒来时注册并读取每张表。
/// </summary>
public class InitData : MonoBehaviour
{
    public static InitData Instance;

    public string deviceId;
    public AssetBundle bundle;
    public List<ClientDataBase> clientDataList = new List<ClientDataBase>();
    public int configVersion;
    public string configVetKey = "configVersion";
    /// <summary>
    /// 模型保护锁，保持锁定。
    /// </summary>
    public bool ModelKeyLock = true;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        deviceId = PlayerPrefs.GetString("deviceId");
        // GetString returns an empty string for a missing key. The new id is 32 hex digits without
        // hyphens and is saved at once so later launches reuse it.
        if (deviceId == string.Empty)
        {
            deviceId = Guid.NewGuid().ToString("N");
            PlayerPrefs.SetString("deviceId", deviceId);
            PlayerPrefs.Save();
        }
        configVersion = PlayerPrefs.GetInt(configVetKey);
        bundle = new AssetBundle(Path.Combine(AppContext.BaseDirectory, "Config"));

        ClientSkillSectionData.Ins.Init();
        ClientDialogData.Instance.Init();
        ClientLanguageData.Instance.Init();
        ClientCardData.Instance.Init();
        ClientEquipment.Instance.Init();
        ClientItemData.Instance.Init();
        ClientStoneData.Instance.Init();
        ClientSkillData.Instance.Init();
        ClientBattleData.Instance.Init();
        ClientVipData.Instance.Init();
        ClientMysteryShop.Instance.Init();
        ClientRoleNameData.Instance.Init();
        // Runs after every Init above, so anything those calls put in clientDataList is loaded
        // here.
        foreach (ClientDataBase data in clientDataList)
        {
            data.LoadConfig();
        }
    }
}
