using System.Collections;
using UnityEngine;

/// <summary>
/// 所有服务器请求的入口：拼 PostParam，用 NetworkUtil.Post 发出，等返回后交给处理函数。
/// </summary>
public class ServerHelper
{
    private static ServerHelper instance;

    public static ServerHelper Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerHelper();
            }
            return instance;
        }
    }

    /// <summary>
    /// 发出请求；返回值经 PackageModel.GetResponse 解析，args 取自 PostParam。
    /// </summary>
    public void Send(int msgId, PostParam param, ResponseHandler handler)
    {
        NetBase.hash["device"] = InitData.Instance.deviceId;
        NetworkGameObject.Ins.StartCoroutine(WaitResponse(msgId, param, handler));
    }

    private IEnumerator WaitResponse(int msgId, PostParam param, ResponseHandler handler)
    {
        WWW www;
        NetworkUtil.Post(msgId, out www, param.GetBytes(), param.GetParamString());
        yield return www;
        if (www.error != null)
        {
            Debug.LogError("Post " + param.GetParamString() + ": " + www.error);
            yield break;
        }
        Response res = PackageModel.GetResponse(www.text, www.bytes);
        res.args = param.GetArgs();
        handler(res);
    }
}
