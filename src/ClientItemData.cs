/// <summary>
/// Item config by id from "item_md5"; an unknown id throws KeyNotFoundException.
/// </summary>
public class ClientItemData : ClientDicData<ClientItemData, ClientItemCtrl>
{
    public ClientItemData()
    {
        key = "item_md5";
    }

    public ClientItemCtrl GetClientItemCtrl(string id)
    {
        return dic[id];
    }
}
