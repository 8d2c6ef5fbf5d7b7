/*
 * Drives the channel login. Start adds the platform component for platformType, or the bare base
 * when none matches, and calls its Init with this object's name. The platform answers by messaging
 * ReplyInitCallBack on that object, which calls Login; the base Login then fills userInfo and
 * sends SDKServer.SDKLogin. Pay results arrive through PayNotifyCallBack.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 渠道管理：按平台类型挂上平台组件，初始化后登录；保存渠道用户、订单，处理到账通知。
/// </summary>
public class SDKManager : MonoBehaviour
{
    public static SDKManager ins;

    public SDKPlatformType platformType;
    public string channelID;
    public SDKPlatformBase platformBaseIns;
    public UserInfo userInfo = new UserInfo();
    public bool isReLogin;
    public string money;
    public string orderNum;

    public class UserInfo
    {
        public string uuId = string.Empty;
        public string userId = string.Empty;
        public string appId = string.Empty;
    }

    void Awake()
    {
        ins = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        switch (platformType)
        {
            case SDKPlatformType.ENAPPSTORE:
                platformBaseIns = gameObject.AddComponent<APPStoreManager>();
                break;
            case SDKPlatformType.AS:
                platformBaseIns = gameObject.AddComponent<ASManager>();
                break;
            case SDKPlatformType.BAIDU91:
                platformBaseIns = gameObject.AddComponent<BAIDU91Manager>();
                break;
            case SDKPlatformType.ENGOOGLEPLAY:
                platformBaseIns = gameObject.AddComponent<AfGooglePlayManager>();
                break;
            default:
                platformBaseIns = gameObject.AddComponent<SDKPlatformBase>();
                break;
        }
        // The name lets the platform find this object with GameObject.Find, so renaming it or
        // giving another object the same name breaks the reply.
        platformBaseIns.Init(gameObject.name);
    }

    /// <summary>
    /// 平台初始化完成
    /// </summary>
    public void ReplyInitCallBack()
    {
        platformBaseIns.Login();
    }

    /// <summary>
    /// 充值到账：钻石余额和 VIP
    /// </summary>
    public void PayNotifyCallBack(List<PayNotify> notifyList)
    {
        foreach (PayNotify notify in notifyList)
        {
            Debug.Log("PayNotify order:" + notify.orderId + " gem:" + notify.gem);
            // Values are assigned, not summed, so after notifications of 100 and then 160 gems the
            // player ends with 160.
            GamePlayer.Instance.data.gem = notify.gem;
            GamePlayer.Instance.data.vipCharge = notify.vipCharge;
            GamePlayer.Instance.data.vipLevel = notify.vipLevel;
        }
    }

    public void TalkingDataTraceRequestPay(OrderInfo info)
    {
        Debug.Log("TalkingData RequestPay order:" + info.orderId + " money:" + info.money + " " + info.orderTitle);
    }
}
