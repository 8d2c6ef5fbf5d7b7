/*
 * Connects platform SDK login, payment and logout with the game server through ServerHelper,
 * passing each request a callback wrapped in ResponseHandler. The login callback stops all music
 * and routes the reply to LoginCtrl as a re-login or a first login, depending on
 * SDKManager.ins.isReLogin. The order callback shows a confirm dialog when the reply is "fail".
 * Otherwise it reads the amount and title from the reply args and fills an OrderInfo according to
 * SDKManager.ins.platformType. It then hands that OrderInfo to the platform's Pay and to
 * TalkingDataTraceRequestPay.
 */
using UnityEngine;

public class SDKServer : MonoBehaviour
{

    private static SDKServer instance;

    private SDKServer()
    { 

    }

    /// <summary>
    /// Creates the instance on first access and returns that same object afterwards.
    /// </summary>
    public static SDKServer Ins
    {
        get
        {
            if (instance==null)
            {
                instance = new SDKServer();
            }

            return instance;
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// sdk登陆
    /// </summary>
    public void SDKLogin(SDKPackage package)
    {
        ServerHelper.Instance.SDKLogin(package, new ResponseHandler(SDKLoginCallBack));
    }

    /// <summary>
    /// 登陆返回
    /// </summary>
    /// <param name="res"></param>
    public void SDKLoginCallBack(Response res)
    {
        //关闭进入游戏的背景音乐
        GameMusicManager.ins.StopAllMusic();
      
        SDKPlatformType type = (SDKPlatformType)(int.Parse(res.args[0].ToString()));

        // The flag is cleared before LoginAgainHandler runs, so the next login reply is treated as
        // a first login unless the flag is set again.
        if (SDKManager.ins.isReLogin)
        {
            Debug.Log("是重新登录");
            SDKManager.ins.isReLogin = false;
            LoginCtrl.LoginAgainHandler(res);
        }
        else
        {
            Debug.Log("不是重新登录");
            LoginCtrl.LoginResponse(res);
        }
    }


    /// <summary>
    /// sdk获取订单
    /// </summary>
    public void SDKRequestOrderId(SDKPackage package)
    {
        ServerHelper.Instance.SDKRequestPayOrder(package, new ResponseHandler(SDKRequestOrderIdCallBack));
    }

    /// <summary>
    /// 获取订单返回
    /// </summary>
    /// <param name="res"></param>
    public void SDKRequestOrderIdCallBack(Response res)
    {
        Debug.Log("获取订单号的返回值:" + res.value);

        // "fail" means no order was created: a localized confirm dialog is shown and no payment
        // starts.
        if (res.value.Equals("fail"))
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_10116));
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }

        // The heartbeat interval is changed only once an order id has been obtained.
        GameHeart.ins.ChangeHeartTime(3f);

        // args[0] must parse as an int amount; args[1] is the order title.
        int money = int.Parse(res.args[0].ToString());
        string dealTitle = res.args[1].ToString();

        SDKManager.ins.money = money.ToString();
        SDKManager.ins.orderNum = res.value;

        // Fields that a platform case does not set keep their defaults; a platform missing from
        // the switch gets an OrderInfo with no money or order id.
        OrderInfo info = new OrderInfo();

        switch (SDKManager.ins.platformType)
        {
            case SDKPlatformType.PP:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.ITOOLS:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.BAIDU91:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.KY:
                
                info.money = money;
                info.orderId = res.value;
                info.appId = SDKManager.ins.userInfo.appId;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.TBT:
                info.money = money;
                info.orderId = res.value;
                info.userId = SDKManager.ins.userInfo.userId.ToString();
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.MUZHIWAN:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.QIHU360:
                info.userId = SDKManager.ins.userInfo.userId.ToString();
                // QIHU360, OPPO and LJ are sent the amount times 100, e.g. 6 becomes 600.
                info.money = money * 100;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.BAIDUDK:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.MI:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
			case SDKPlatformType.WDJ:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
			case SDKPlatformType.UC:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
			 case SDKPlatformType.OPPO:
                info.money = money * 100;
                info.orderTitle =dealTitle;
                info.orderId = res.value;
                break;
            case SDKPlatformType.GAME4399:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.LJ:
                info.money = money*100;
                // LJ prefixes the order id with the user id and a comma, e.g. user 42 and order A1
                // give "42,A1".
                info.orderId = SDKManager.ins.userInfo.userId + "," + res.value;
                info.orderTitle =dealTitle;
                break;
            case SDKPlatformType.AS:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.XY:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.XX:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.PGY: //平果园不走支付渠道，自己走支付服务器支付接口

                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.SKY: //iOS 单机
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;

            case SDKPlatformType.FBIOS:
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.QianXun:
                info.userId = SDKManager.ins.userInfo.userId.ToString();
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                break;
            case SDKPlatformType.ENAPPSTORE:
                info.userId = SDKManager.ins.userInfo.userId.ToString();
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;

                break;
            case SDKPlatformType.ENGOOGLEPLAY:
                info.userId = SDKManager.ins.userInfo.userId.ToString();
                info.money = money;
                info.orderId = res.value;
                info.orderTitle = dealTitle;
                // Only ENGOOGLEPLAY reads a third arg, cast directly to string as the product id.
                info.productId = (string)res.args[2];
                break;
        }

        if (info != null)
        {
            Debug.Log("sdkserver :it is not null");
            Debug.Log("userId:" + info.userId);
            Debug.Log("orderTitle:" + info.orderTitle);
            Debug.Log("money:" + info.money);

         }
        else
        {
            Debug.Log("sdkserver: it is null");
        }

        // The same filled OrderInfo goes to the platform's Pay and then to
        // TalkingDataTraceRequestPay.
        SDKManager.ins.platformBaseIns.Pay(info);

        SDKManager.ins.TalkingDataTraceRequestPay(info);

    }


    /// <summary>
    /// sdk登出游戏
    /// </summary>
    public void GameLogOut()
    {
        ServerHelper.Instance.GameLogout(new ResponseHandler(GameLogOutHandler));
    }

    /// <summary>
    /// Only logs the reply value; nothing else happens after logout.
    /// </summary>
    public void GameLogOutHandler(Response res)
    {
        Debug.Log("已成功厂商服务器:" + res.value);
    }
}
