/// <summary>
/// Plain data record of six public fields: three strings, three integers.
/// </summary>
public class ClientUnionBossCtrl  {
    public string monsterId;
    public string name;
    public int quality;
    public int gold;
    public int contribution;
    public string dropId;
}
