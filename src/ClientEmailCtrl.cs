/// <summary>
/// 邮件控制类
/// </summary>
#region 客户端邮件控制类===
public class ClientEmailCtrl
{
    /// <summary>
    /// Plain mail record whose public fields are set directly and never checked.
    /// </summary>
    public string emailName;
    public string emailSubject;
    public string dropId;
    public int opportunity;
    public string parameter;
}
#endregion
