/*
 * Copies fixed app and channel ids into the base APPID and CHANNELID fields during Awake.
 */
using UnityEngine;


public class BAIDU91Manager : SDKPlatformBase
{
    private int appid = 0;
    private string appkey = "YOUR_BAIDU91_APP_KEY";

    private string channelId = "100011";

    void Awake()
    {
        APPID = appid.ToString();
        CHANNELID = channelId;
    }

}
