/*
 * Plain holder for a grade entry: name, price, speed and VIP level.
 */
#region 客户端年纪管理类===
public class ClientEducateGradeCtrl
{
    public string name;
    public int price;
    public int speed;
    public int vipLevel;
}
#endregion
