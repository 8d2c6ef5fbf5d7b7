using UnityEngine;
using System.Security.Cryptography;

public class NetworkUtil
{
    #region Post调用形式  方法名
    //Post调用  发送方式
    public static void Post(int msgID, out WWW url,byte[] bytes,string text)
    {
        text = Encryt(text);

        NetworkGameObject.AddStr("_____Post:" + text);
        Debug.Log(text);

        // NetBase.hash is shared by every post, so each call overwrites the "msg" header with its
        // own id.
        if (NetBase.hash.ContainsKey("msg"))
        {
            NetBase.hash["msg"] = msgID;
        }
        else
        {
            NetBase.hash.Add("msg", msgID);
        }
        var _form = new WWWForm();
        // A dummy field gives the request a body, so WWW sends it as a POST.
        _form.AddField("1","1");

        var _bytes = _form.data;


        url = new WWW(text, _bytes,NetBase.hash);
    }

    public static string Encryt(string content)
    {
        return content;

    }


    #endregion




}
