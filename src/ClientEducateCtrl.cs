/*
 * Plain holder for school data, pairing an expptm value with gold.
 */
#region 客户端学校主数据管理===
public class ClientEducateCtrl
{ 
    public int expptm;
    public int gold;
}
#endregion
