/// <summary>
/// Equipment config by id from "equipment_md5"; an unknown id throws KeyNotFoundException.
/// </summary>
public class ClientEquipment : ClientDicData<ClientEquipment, ClientEquipmentCtrl>
{
    public ClientEquipment()
    {
        key = "equipment_md5";
    }

    public ClientEquipmentCtrl GetEquipCtrl(string id)
    {
        return dic[id];
    }
}
