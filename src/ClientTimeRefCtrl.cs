/// <summary>
/// Plain data record pairing an integer interval with a string time.
/// </summary>
public class ClientTimeRefCtrl  {
    public int interval;
    public string time;
}
