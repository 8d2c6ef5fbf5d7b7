/*
 * Builds a POST request by passing the URL through Encryt, which returns it unchanged, logging it,
 * storing the message ID in the shared NetBase.hash headers and creating a WWW with a one-field
 * form.
 */
using UnityEngine;
using System.Security.Cryptography;

public class NetworkUtil
{
    #region Post调用形式  方法名
    //Post调用  发送方式
    public static void Post(int msgID, out WWW www,byte[] bytes,string url)
    {
        url = Encryt(url);

        NetworkGameObject.AddStr("_____Post:" + url);
        Debug.Log(url);

        if (NetBase.hash.ContainsKey("msg"))
        {
            NetBase.hash["msg"] = msgID;
        }
        else
        {
            NetBase.hash.Add("msg", msgID);
        }
        // Passing form data makes WWW send a POST rather than a GET.
        var form = new WWWForm();
        form.AddField("1","1");

        www = new WWW(url, form.data,NetBase.hash);
    }

    public static string Encryt(string content)
    {
        return content;

    }


    #endregion




}
