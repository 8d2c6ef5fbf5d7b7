/*
 * Milk purchase flow in two server round trips. InstanceUIObj asks for prices, and PriceHandler
 * shows the panel with the milk price. ClickFastBuy then checks gems locally and either shows a
 * notice or sends the purchase, and BuyHandler writes that reply into player data. On any error
 * reply the handlers return without changing anything.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 快速购买：体力不足时买牛奶，价格取自服务器的 BreadMilkCtrl。
/// </summary>
public class GameUI_Con_Other_FastBuy : MonoBehaviour
{
    public static GameUI_Con_Other_FastBuy Ins;
    /// <summary>
    /// Static, so it is shared by every instance and must be set before ClickFastBuy; its enum name
    /// is sent as the item to buy.
    /// </summary>
    public static ItemUseType type;

    public GameObject root;
    public UILabel priceLabel;

    private BreadMilkCtrl prices;

    void Awake()
    {
        Ins = this;
    }

    public void InstanceUIObj()
    {
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("breadMilkPrice");
        ServerHelper.Instance.Send(407, p, PriceHandler);
    }

    private void PriceHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return;
        }
        prices = JsonUtil.DeserializeObject<BreadMilkCtrl>(res.value);
        priceLabel.text = prices.milkPrice.ToString();
        root.SetActive(true);
    }

    void ClickFastBuy()
    {
        root.SetActive(false);
        // Strict less-than: with 50 gems and a price of 50 the request is sent, while with 49 only
        // the LANG_216 notice appears.
        if (GamePlayer.Instance.data.gem < prices.milkPrice)
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_216));
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }
        PostParam p = new PostParam(ServerUrlType.Logic);
        p.AddPair("fastBuy");
        p.AddPair(type.ToString());
        ServerHelper.Instance.Send(408, p, BuyHandler);
    }

    private void BuyHandler(Response res)
    {
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            return;
        }
        JObject reply = JsonUtil.DeserializeObject<JObject>(res.value);
        // Server values replace st and gem rather than adjusting them locally.
        GamePlayer.Instance.data.st = (int)reply["st"];
        GamePlayer.Instance.data.gem = (int)reply["gem"];
    }

    void ClickClose()
    {
        root.SetActive(false);
    }
}
