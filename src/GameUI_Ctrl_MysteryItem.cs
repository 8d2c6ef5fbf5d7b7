/*
 * Fills one slot from the shop state of the last enter or refresh reply. index keys the server
 * mysteryMap, whose flag keys the client table for icon, name and price, and time gives the
 * remaining count.
 */
using UnityEngine;

/// <summary>
/// 神秘商店的一格商品：图标、名字、价格和剩余可买次数。
/// </summary>
public class GameUI_Ctrl_MysteryItem : MonoBehaviour
{
    public int index;
    public UITexture icon;
    public UILabel nameLabel;
    public UILabel priceLabel;
    public UILabel itemCount;

    public void Init()
    {
        MysteryShopCtrl data = ServerActivities.Instance.shop.mysteryMap[index.ToString()];
        ClientMysteryShopCtrl ctrl = ClientMysteryShop.Instance.dic[data.flag];
        icon.mainTexture = ctrl.Icon;
        nameLabel.text = ctrl.Name;
        priceLabel.text = ctrl.price.ToString();
        itemCount.text = data.time.ToString();
    }
}
