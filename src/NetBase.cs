/*
 * Host is read once when the class is first used, and each URL property rebuilds from Host on
 * every read, so assigning Host redirects all of them. hash is static and shared by every request.
 */
using System;
using System.Collections;

/// <summary>
/// 服务器地址与请求头。地址取自环境变量 GAME_SERVER（默认本机 127.0.0.1:8700）。
/// </summary>
public class NetBase
{
    public static string Host = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:8700";

    public static string BaseUrl { get { return Host + "/cardloginserver"; } }
    public static string CDNUrl { get { return Host + "/cdn"; } }
    public static string LogicUrl { get { return Host + "/logic"; } }
    public static string FirstUrl { get { return Host + "/first"; } }
    public static string ChatUrl { get { return Host + "/chat"; } }

    /// <summary>
    /// 每个请求都带的头：msg 为消息号，device 为设备号。
    /// </summary>
    public static Hashtable hash = new Hashtable();
}
