/// <summary>
/// Card config by id from the "card_md5" table; an unknown id throws KeyNotFoundException.
/// </summary>
public class ClientCardData : ClientDicData<ClientCardData, ClientCardCtrl>
{
    public ClientCardData()
    {
        key = "card_md5";
    }

    public ClientCardCtrl GetClientCardCtrl(string id)
    {
        return dic[id];
    }
}
