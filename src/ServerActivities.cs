/*
 * Mystery-shop state and requests. EnterMystery and RefMystery both route through SetShop, which
 * replaces the shop snapshot and copies its cd, refresh count, gems and discount into game state.
 * SetShop also restarts the countdown, and only then does the matching event fire. BuyInMystery
 * patches one slot and the player's currencies. The countdown coroutine runs on
 * NetworkGameObject.Ins because this class is not a MonoBehaviour, and events fire only for
 * successful replies.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 活动相关请求：神秘商店（进入、刷新、购买）和刷新倒计时；充值送礼积分。
/// </summary>
public class ServerActivities
{
    private static ServerActivities instance;

    public ChargeGiftCtrl chargeGift = new ChargeGiftCtrl();
    public ServerMysteryShop shop;
    /// <summary>
    /// 刷新倒计时（秒）；-1 为未知。
    /// </summary>
    public int shopCD = -1;

    public delegate void MysteryCallBack();
    public delegate void BuyInMysteryCallBack(int slot, List<GameDropCtrl> drops);

    public event MysteryCallBack enterMysteryCallBack;
    public event MysteryCallBack shopCDChangeCallBack;
    public event MysteryCallBack refMysteryCallBack;
    public event BuyInMysteryCallBack buyInMysteryCallBack;

    /// <summary>
    /// Generation counter: each SetShop increments it, and a countdown keeps running only while its
    /// own number is current.
    /// </summary>
    private int cdRun;

    public static ServerActivities Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ServerActivities();
            }
            return instance;
        }
    }

    public void EnterMystery()
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("enterMystery");
        ServerHelper.Instance.Send(401, p, EnterMysteryHandler);
    }

    /// <summary>
    /// type：0 免费，1 钻石，2 刷新令。
    /// </summary>
    public void RefMystery(int type)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("refMystery");
        p.AddPair(type);
        ServerHelper.Instance.Send(402, p, RefMysteryHandler);
    }

    public void BuyInMystery(int payType, int price, int slot, string flag)
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("buyMystery");
        p.AddPair(payType);
        p.AddPair(price);
        p.AddPair(slot);
        p.AddPair(flag);
        ServerHelper.Instance.Send(403, p, BuyInMysteryHandler);
    }

    private bool SetShop(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return false;
        }
        shop = JsonUtil.DeserializeObject<ServerMysteryShop>(res.value);
        shopCD = shop.cd;
        GameItemData.Instance.RefCount = shop.refCount;
        GamePlayer.Instance.data.gem = shop.gem;
        // The shop counts as open only with a discount above 0.
        GameActivities.Instance.CanMystery = shop.discount > 0;
        GameActivities.Instance.MysteryDiscount = shop.discount;
        cdRun++;
        // A cd of 0 or less starts no countdown, and shopCD keeps that value.
        if (shopCD > 0)
        {
            NetworkGameObject.Ins.StartCoroutine(CountDown(cdRun));
        }
        return true;
    }

    private void EnterMysteryHandler(Response res)
    {
        if (SetShop(res) && enterMysteryCallBack != null)
        {
            enterMysteryCallBack();
        }
    }

    private void RefMysteryHandler(Response res)
    {
        if (SetShop(res) && refMysteryCallBack != null)
        {
            refMysteryCallBack();
        }
    }

    private void BuyInMysteryHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return;
        }
        JObject reply = JsonUtil.DeserializeObject<JObject>(res.value);
        int slot = (int)reply["slot"];
        // Needs shop from an earlier enter or refresh reply, since the slot is looked up in its
        // mysteryMap.
        shop.mysteryMap[slot.ToString()].time = (int)reply["time"];
        GamePlayer.Instance.data.crystal = (int)reply["crystal"];
        GamePlayer.Instance.data.gem = (int)reply["gem"];
        GamePlayer.Instance.data.money = (int)reply["money"];
        if (buyInMysteryCallBack != null)
        {
            buyInMysteryCallBack(slot, reply["drops"].ToObject<List<GameDropCtrl>>());
        }
    }

    /// <summary>
    /// 每秒减一，直到 0 或重新开始计时。
    /// </summary>
    private IEnumerator CountDown(int run)
    {
        while (run == cdRun && shopCD > 0)
        {
            yield return new WaitForSeconds(1f);
            // Rechecked after the wait: without it, a SetShop during that second would let the old
            // and new coroutines both decrement shopCD.
            if (run != cdRun)
            {
                yield break;
            }
            // With a cd of 3, the callback fires at 2, 1 and 0, and then the loop ends.
            shopCD--;
            if (shopCDChangeCallBack != null)
            {
                shopCDChangeCallBack();
            }
        }
    }
}
