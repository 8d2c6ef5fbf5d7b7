using UnityEngine;


#region 设备登陆--动态口令输入
//设备登陆--动态口令输入

public class Msg
{
    /// <summary>
    /// Holds a reply that carries a single msg field.
    /// </summary>
    public string msg;
}
#endregion
