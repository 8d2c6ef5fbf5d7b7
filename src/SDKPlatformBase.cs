/*
 * Init and Login use reflection to check whether the runtime type overrides them. If not, Init
 * answers ReplyInitCallBack at once and Login logs in with the device id.
 */
using UnityEngine;

/// <summary>
/// 渠道平台基类。没有自己 SDK 流程的平台（未重写 Init、Login）在这里直接回复初始化完成、以设备号走渠道登录。
/// </summary>
public class SDKPlatformBase : MonoBehaviour
{
    public string APPID = string.Empty;
    public string CHANNELID = string.Empty;

    protected string receiveObjName;

    public virtual void Init(string receiveObjName)
    {
        this.receiveObjName = receiveObjName;
        if (!HasOwn("Init"))
        {
            GameObject.Find(receiveObjName).SendMessage("ReplyInitCallBack");
        }
    }

    public virtual void Login()
    {
        SDKManager.ins.userInfo.appId = APPID;
        // An override reaches this line only through base.Login(), in which case only appId is
        // set.
        if (HasOwn("Login"))
        {
            return;
        }
        SDKPackage package = new SDKPackage();
        package.uuId = InitData.Instance.deviceId;
        package.userId = InitData.Instance.deviceId;
        package.platformType = ((int)SDKManager.ins.platformType).ToString();
        SDKManager.ins.userInfo.uuId = package.uuId;
        SDKManager.ins.userInfo.userId = package.userId;
        SDKServer.Ins.SDKLogin(package);
    }

    public virtual void Pay(OrderInfo info)
    {
        Debug.Log("Pay " + info.orderId + " money:" + info.money + " " + info.orderTitle);
    }

    // 子类重写了该方法，即有自己的流程
    private bool HasOwn(string method)
    {
        // GetMethod returns the most derived public declaration, so an override reports its own
        // class as DeclaringType.
        return GetType().GetMethod(method).DeclaringType != typeof(SDKPlatformBase);
    }
}
