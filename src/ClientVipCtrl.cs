/// <summary>
/// Field-only record with two description texts, an int type and a string array in vipList.
/// </summary>
public class ClientVipCtrl
{
    public string chineseDesc;

    public string desc;

    public int type;

    public string[] vipList;
}
