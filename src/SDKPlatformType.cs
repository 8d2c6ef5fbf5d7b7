/// <summary>
/// 渠道平台。Google Play 的登录包里写的是 27。
/// </summary>
public enum SDKPlatformType
{
    PP, ITOOLS, BAIDU91, KY, TBT, MUZHIWAN, QIHU360, BAIDUDK, MI, WDJ, UC, OPPO, GAME4399, LJ, AS,
    XY, XX, PGY, SKY, FBIOS, QianXun, ENAPPSTORE, ENGOOGLEPLAY = 27
}
