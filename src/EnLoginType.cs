/// <summary>
/// 英文版登录方式。
/// </summary>
public enum EnLoginType
{
    GuestLogin,
    EmailLogin,
    FackbookAutoLogin,
    FacebookLogin,
    Regist,
    RegistPlay
}

/// <summary>
/// 英文版登录记录的 PlayerPrefs 键：上次登录方式、用户名、密码。
/// </summary>
public enum EnLoginPrefer
{
    EnLoginType,
    EnLoginName,
    EnLoginPass
}
