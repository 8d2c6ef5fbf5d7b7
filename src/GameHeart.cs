/*
 * Sends a "heart" request to the logic server at a fixed interval, from an object kept across
 * scene loads.
 */
using UnityEngine;

/// <summary>
/// 心跳：每 heartTime 秒向服务器发一次。
/// </summary>
public class GameHeart : MonoBehaviour
{
    public static GameHeart ins;

    public float heartTime = 60f;
    private float lastTime;

    void Awake()
    {
        ins = this;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        // lastTime starts at 0, so with the default 60 the first send happens once Time.time
        // reaches 60, and then every 60 seconds after that.
        if (Time.time - lastTime < heartTime)
        {
            return;
        }
        lastTime = Time.time;
        PostParam param = new PostParam(ServerUrlType.Logic);
        param.AddPair("heart");
        ServerHelper.Instance.Send(107, param, HeartCallBack);
    }

    private void HeartCallBack(Response res)
    {
        Debug.Log("heart " + res.value);
    }

    public void ChangeHeartTime(float time)
    {
        heartTime = time;
    }
}
