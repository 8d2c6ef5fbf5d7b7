/*
 * Scene-persistent MonoBehaviour that plain classes such as ServerActivities use through Ins to
 * run coroutines. strs is static and outlives the object.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 网络对象：常驻场景，跑等待服务器返回的协程，并记下调试信息。
/// </summary>
public class NetworkGameObject : MonoBehaviour
{
    public static NetworkGameObject Ins;

    public static List<string> strs = new List<string>();

    void Awake()
    {
        Ins = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void AddStr(string str)
    {
        strs.Add(str);
    }
}
