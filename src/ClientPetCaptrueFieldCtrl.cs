/// <summary>
/// Plain data record of a level, name, time and flag.
/// </summary>
public class ClientPetCaptrueFieldCtrl
{
    public ClientPetCaptrueFieldCtrl()
    {
    }

    public int level;
    public string name;
    public int time;
    public string flag;
}
