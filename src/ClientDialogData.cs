/// <summary>
/// Dialogue config from "dialog_md5": each id maps to an array of ClientDialogCtrl entries.
/// </summary>
public class ClientDialogData : ClientDicData<ClientDialogData, ClientDialogCtrl[]>
{
    public ClientDialogData()
    {
        key = "dialog_md5";
    }

    public ClientDialogCtrl[] GetDialogById(string id)
    {
        return dic[id];
    }
}
