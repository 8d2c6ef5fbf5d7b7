using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Downloads one bundle from the CDN: a pet's model, or a battlefield's model and lightmap.
/// A download that fails or is slower than timeOutSeconds raises timeOutCallBack; TimeOut() starts it again.
/// </summary>
public class BundleObj
{
    public delegate void LoadObjOKCallBack(BundleObj self, GameObject obj, string name);
    public delegate void LoadBattleFieldOKCallBack(BundleObj self, GameObject obj, Texture2D lightMap);
    public delegate void TimeOutCallBack();

    /// <summary>
    /// Real seconds a download may take.
    /// </summary>
    public static float timeOutSeconds = 10f;

    public string model;

    private BundleType type;
    // Each Load counts; a download that a newer Load replaced ends silently.
    private int loadCount;

    public event LoadObjOKCallBack loadObjOKCallBack;
    public event LoadBattleFieldOKCallBack loadBattleFieldOKCallBack;
    public event TimeOutCallBack timeOutCallBack;

    public void Load(BundleType type, string name)
    {
        this.type = type;
        model = name;
        loadCount++;
        NetworkGameObject.Ins.StartCoroutine(Download(loadCount));
    }

    /// <summary>
    /// Tries again, dropping the download under way.
    /// </summary>
    public void TimeOut()
    {
        Load(type, model);
    }

    private IEnumerator Download(int count)
    {
        WWW www = new WWW(NetBase.CDNUrl + "/" + type.ToString().ToLower() + "/" + WWW.EscapeURL(model));
        float start = Time.realtimeSinceStartup;
        do
        {
            yield return null;
            if (count != loadCount)
            {
                www.Dispose();
                yield break;
            }
        }
        while (!www.isDone && Time.realtimeSinceStartup - start < timeOutSeconds);
        if (!www.isDone || www.error != null)
        {
            Debug.Log("Bundle " + model + ": " + (www.isDone ? www.error : "time out"));
            www.Dispose();
            if (timeOutCallBack != null)
            {
                timeOutCallBack();
            }
            yield break;
        }
        Response res = PackageModel.GetResponse(www.text, www.bytes);
        if (res.errorMsg != GameErrorType.NO_ERROR)
        {
            yield break;
        }
        // The bundle names its model (and a battlefield its lightmap) among the resources.
        Dictionary<string, string> bundle = JsonUtil.DeserializeObject<Dictionary<string, string>>(res.value);
        GameObject obj = Resources.Load(bundle["model"], typeof(GameObject)) as GameObject;
        if (type == BundleType.BattleField)
        {
            Texture2D lightMap = Resources.Load(bundle["lightMap"], typeof(Texture2D)) as Texture2D;
            if (loadBattleFieldOKCallBack != null)
            {
                loadBattleFieldOKCallBack(this, obj, lightMap);
            }
        }
        else if (loadObjOKCallBack != null)
        {
            loadObjOKCallBack(this, obj, model);
        }
    }
}
