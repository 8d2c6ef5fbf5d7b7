/// <summary>
/// Plain data record of eleven public string and integer fields, with no behavior of its own.
/// </summary>
public class ClientStoneAttributeCtrl  {
    public string name;
    public int quality;
    public int val;
    public string stoneid;
    public string typestr;
    public int gravel;
    public int type;
    public string icon;
    public int level;
    public int exp;
    public string desc;
}
