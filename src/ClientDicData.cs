/*
 * Base for id-keyed config tables. Each subclass gets its own lazily made instance, because T
 * closes the generic type. Init registers the table with InitData and empties it. LoadConfig then
 * replaces the whole dictionary with the JSON asset named by key, which each subclass sets in its
 * constructor.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 按 id 查的配置表：Init 时注册到 InitData，LoadConfig 时从配置包读 key 对应的 JSON。
/// </summary>
public class ClientDicData<T, V> : ClientDataBase where T : ClientDicData<T, V>, new()
{
    private static T instance;

    public Dictionary<string, V> dic;

    protected string key;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }

    public override void Init()
    {
        base.Init();
        InitData.Instance.clientDataList.Add(this);
        dic = new Dictionary<string, V>();
    }

    public override void LoadConfig()
    {
        base.LoadConfig();
        TextAsset ta = (TextAsset)InitData.Instance.bundle.Load(key);
        dic = JsonUtil.DeserializeObject<Dictionary<string, V>>(ta.text);
    }
}
