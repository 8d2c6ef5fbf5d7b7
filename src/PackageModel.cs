/*
 * Turns raw server replies into Response objects and builds request URLs. GetResponse checks the
 * start of the text for "error". If it is found, it slices the error code, message and tag out at
 * fixed offsets and passes most codes to ErrorProcess; otherwise the whole text becomes the value.
 * PostParam starts from a base URL chosen by ServerUrlType, appends slash-separated path segments,
 * and carries optional body bytes and arguments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Security.Cryptography;

public class PackageModel
{
    /// <summary>
    /// 得到返回值模型
    /// </summary>
    /// <param name="_text">文本</param>
    /// <param name="_bytes">二进制</param>
    /// <returns></returns>
    public static Response GetResponse(string _text, byte[] _bytes)
    {
        try
        {
            Response res = new Response();
            res.bytes = _bytes;
            string content = string.Empty;
            // Only the first 20 characters are searched, so "error" later in a normal reply does
            // not mark it as an error.
            if (_text.Length > 20)
            {
                content = _text.Substring(0, 20);  
            }
            else
            {
                content = _text;
            }
            Debug.Log(_text);
            if (content.Contains("error"))
            {
                // A null field becomes '' before slicing, so a reply like "msg":null yields
                // msgText ''.
                _text = ReplaceNullToKong(_text);

            
                int errorAt;
                int msgAt;
                int tagAt;
                string errorText;
                string msgText;
                string tagText;
                errorAt = _text.IndexOf("error");
                msgAt = _text.IndexOf("msg");
                tagAt = _text.LastIndexOf("tag");
                // Offsets assume the form {"error":N,"msg":V,"tag":T} with no spaces, e.g.
                // {"error":5,"msg":"abc","tag":3} gives errorAt 2, msgAt 12 and tagAt 24, so
                // errorText is "5", msgText is "abc" with its quotes, and tagText is "3".
                errorText = _text.Substring(errorAt + 7, msgAt - errorAt - 9);
                msgText = _text.Substring(msgAt + 5, tagAt - msgAt - 7);
                tagText = _text.Substring(tagAt + 5, _text.Length - tagAt - 6);
                res.value = msgText;
                res.errorMsg = (GameErrorType)int.Parse(errorText);
                // These four codes skip ErrorProcess; the caller still sees them in errorMsg.
                if(res.errorMsg != GameErrorType.NO_ERROR && res.errorMsg != GameErrorType.REPEAT_MSG
                    && res.errorMsg != GameErrorType.RANK_NEED_RESET && res.errorMsg != GameErrorType.ARENA_SCORE_NOT_GENERATED_WARN)//字典需要的版本验证
                {
                    ErrorProcess.Instance.CheckError(res.errorMsg);
                }
                res.tag = int.Parse(tagText);
            }
            else
            {
                res.errorMsg = GameErrorType.NO_ERROR;
                res.value = _text;
            }
            return res;
        }
        catch(System.Exception e)
        {
            Response res = new Response();
            res.errorMsg = GameErrorType.NO_ERROR;
            res.value = _text;
            return res;
        }

    }

    /// <summary>
    /// Replaces every occurrence of "null", even inside longer words, with two single quotes.
    /// </summary>
    public static string ReplaceNullToKong(string str)//处理
    {
        return str.Replace("null","''");
    }
}

/// <summary>
/// 头部
/// </summary>
public class Head
{
    /// <summary>
    /// 名称
    /// </summary>
    public string name;
    /// <summary>
    /// 错误信息
    /// </summary>
    public string err_msg;
    /// <summary>
    /// 版本
    /// </summary>
    public string version;
}

/// <summary>
/// 响应
/// </summary>
public class Response
{
    /// <summary>
    /// 响应头
    /// </summary>
    public Head head;
    /// <summary>
    /// 纹理
    /// </summary>
    public Texture texture;
    /// <summary>
    /// 二进制类型
    /// </summary>
    public byte[] bytes;
    /// <summary>
    /// 返回信息
    /// </summary>
    public string value;
    /// <summary>
    /// 错误类型
    /// </summary>
    public GameErrorType errorMsg;
    /// <summary>
    /// GetResponse never fills args; SDKServer reads entries from it by index.
    /// </summary>
    public List<object> args;
    public int tag;
}
/// <summary>
/// 请求
/// </summary>
public class PostParam
{
    private byte[] bytes;
    private string paramString = string.Empty;
    private List<object> args = new List<object>();
    //构造方法
    public PostParam(ServerUrlType type)
    {
        switch (type)
        {
            case ServerUrlType.Login:
                paramString += NetBase.BaseUrl;
                break;
            case ServerUrlType.Cnd:
                paramString += NetBase.CDNUrl;
                break;
            case ServerUrlType.Logic:
                paramString += NetBase.LogicUrl;
                break;
            case ServerUrlType.First:
                paramString += NetBase.FirstUrl;
                break;
			case ServerUrlType.Pay:
				// Pay requests reuse the login base URL with "cardloginserver" replaced by
				// "cardpayserver".
				paramString += NetBase.BaseUrl.Replace("cardloginserver","cardpayserver");
				break;
            case ServerUrlType.Chat:
                paramString += NetBase.ChatUrl;
                break;
        }
    }

    public PostParam()
    {
        paramString += NetBase.BaseUrl;
    }
    //设置数据
    public void SetData(byte[] _bytes)
    {
        bytes = _bytes;
    }
    //添加路径段
    public void AddPair(string val)
    {
        paramString += '/';
        paramString += val;
    }

    public void AddPairNeedCapeURL(string val)
    {
        paramString += '/';
        paramString += WWW.EscapeURL(val); 
    }

    public void AddPair(int val)
    {
        AddPair(val.ToString());
    }
    //添加参数
    public void AddArg(object arg)
    {
        args.Add(arg);
    }

    public string GetParamString()
    {
        return paramString;
    }

    public byte[] GetBytes()
    {
        return bytes;
    }

    public List<object> GetArgs()
    {
        return args;
    }
}
