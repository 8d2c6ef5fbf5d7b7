/*
 * Fills the base class's APPID and CHANNELID from fixed private values when Awake runs.
 */
using UnityEngine;


public class ASManager : SDKPlatformBase
{

    private int ppAppId = 0;
    private string ppKey = "YOUR_PP_APP_KEY";

    private string chanelId = "100013";

    void Awake()
    {
        APPID = ppAppId.ToString();
        CHANNELID = chanelId;
    }
}
