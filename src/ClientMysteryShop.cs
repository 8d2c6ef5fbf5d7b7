/// <summary>
/// Mystery shop config from "mystery_shop_md5"; callers read dic directly.
/// </summary>
public class ClientMysteryShop : ClientDicData<ClientMysteryShop, ClientMysteryShopCtrl>
{
    public ClientMysteryShop()
    {
        key = "mystery_shop_md5";
    }
}
