/// <summary>
/// 技能配置记录。
/// </summary>
public class ClientSkillCtrl
{
    public string icon;
    public int quality;
}
