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
        // Send returns at once and the handler runs in a later frame. Under Unity a coroutine
        // can't start on an inactive object and stops when its object is disabled or destroyed,
        // and then the handler is never called.
        NetworkGameObject.Ins.StartCoroutine(WaitResponse(msgId, param, handler));
    }

    private IEnumerator WaitResponse(int msgId, PostParam param, ResponseHandler handler)
    {
        WWW www;
        NetworkUtil.Post(msgId, out www, param.GetBytes(), param.GetParamString());
        // Yielding the WWW resumes the coroutine once the download has finished, with either error
        // or the reply set.
        yield return www;
        // A failed request is logged with its parameter string and ends here, so a caller waiting
        // on its handler gets no reply at all.
        if (www.error != null)
        {
            Debug.LogError("Post " + param.GetParamString() + ": " + www.error);
            yield break;
        }
        Response res = PackageModel.GetResponse(www.text, www.bytes);
        // Values stored with AddArg on the request are copied onto the response, which is how a
        // handler gets them back; ServerLevelUp's handler, for example, reads its level as
        // args[0].
        res.args = param.GetArgs();
        handler(res);
    }

    /// <summary>
    /// 最近一笔 Google 支付的订单号
    /// </summary>
    public string googleOrderId;

    public void SDKRequestDeviceBindStatus(string deviceId, ResponseHandler handler)
    {
        PostParam param = new PostParam(ServerUrlType.Login);
        param.AddPair("deviceBindStatus");
        param.AddPairNeedCapeURL(deviceId);
        // Each request kind has its own message id, 101 to 106 in this class, which Send passes on
        // to NetworkUtil.Post.
        Send(101, param, handler);
    }

    public void RegistDevice(string deviceId, ResponseHandler handler)
    {
        PostParam param = new PostParam(ServerUrlType.Login);
        param.AddPair("registDevice");
        param.AddPairNeedCapeURL(deviceId);
        Send(102, param, handler);
    }

    /// <summary>
    /// 渠道登录；args[0] 为平台类型
    /// </summary>
    public void SDKLogin(SDKPackage package, ResponseHandler handler)
    {
        PostParam param = new PostParam(ServerUrlType.Login);
        param.AddPair("sdkLogin");
        AddPackage(param, package);
        param.AddArg(package.platformType);
        Send(103, param, handler);
    }

    /// <summary>
    /// 渠道下单；args[0] 为金额，args[1] 为订单标题，args[2] 为商品
    /// </summary>
    public void SDKRequestPayOrder(SDKPackage package, ResponseHandler handler)
    {
        PostParam param = new PostParam(ServerUrlType.Pay);
        param.AddPair("payOrder");
        AddPackage(param, package);
        param.AddPairNeedCapeURL("money=" + package.money);
        param.AddPairNeedCapeURL("title=" + package.title);
        param.AddPairNeedCapeURL("productId=" + package.productId);
        param.AddArg(package.money);
        param.AddArg(package.title);
        param.AddArg(package.productId);
        Send(104, param, handler);
    }

    public void GameLogout(ResponseHandler handler)
    {
        PostParam param = new PostParam(ServerUrlType.Login);
        param.AddPair("logout");
        Send(105, param, handler);
    }

    /// <summary>
    /// Google 支付验单：商品、订单号、令牌、原始数据、签名
    /// </summary>
    public void RequestGooglePay(GooglePurchase purchase, ResponseHandler handler)
    {
        // The order id is stored before the request is sent, so googleOrderId already holds it
        // while the verification reply is pending.
        googleOrderId = purchase.orderId;
        PostParam param = new PostParam(ServerUrlType.Pay);
        param.AddPair("googlePay");
        param.AddPairNeedCapeURL(purchase.productId);
        param.AddPairNeedCapeURL(purchase.orderId);
        param.AddPairNeedCapeURL(purchase.purchaseToken);
        param.AddPairNeedCapeURL(purchase.originalJson);
        param.AddPairNeedCapeURL(purchase.signature);
        Send(106, param, handler);
    }

    /// <summary>
    /// 渠道包各项以 key=value 段发出（空值也占一段），带上平台的 APPID、CHANNELID
    /// </summary>
    private void AddPackage(PostParam param, SDKPackage package)
    {
        // platformBaseIns must be set before SDKLogin or SDKRequestPayOrder runs; a null platform
        // makes the APPID read below throw.
        SDKPlatformBase platform = SDKManager.ins.platformBaseIns;
        param.AddPairNeedCapeURL("enLoginType=" + package.enLoginType);
        param.AddPairNeedCapeURL("uuId=" + package.uuId);
        param.AddPairNeedCapeURL("userId=" + package.userId);
        param.AddPairNeedCapeURL("platformType=" + package.platformType);
        param.AddPairNeedCapeURL("sessionOrToken=" + package.sessionOrToken);
        param.AddPairNeedCapeURL("email=" + package.email);
        param.AddPairNeedCapeURL("userName=" + package.userName);
        param.AddPairNeedCapeURL("appId=" + platform.APPID);
        param.AddPairNeedCapeURL("channelId=" + platform.CHANNELID);
    }
}
