/// <summary>
/// Plain data record of integer code, string dropId and integer quality.
/// </summary>
public class ClientUnionBlessCtrl  {
    public int code;
    public string dropId;
    public int quality;
}
