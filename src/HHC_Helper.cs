//离线包保护锁，保持锁定

public static class HHC_Helper
{
    private static readonly bool keyLock = true;

    /// <summary>
    /// Always returns true: the field is readonly and set once.
    /// </summary>
    public static bool GetKeyLock()
    {
        return keyLock;
    }
}
