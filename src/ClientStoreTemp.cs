/// <summary>
/// Field-only pairing of a string key with a gem count, with no behavior.
/// </summary>
public class ClientStoreTemp
{
    public string key;
    public int gems;
}
