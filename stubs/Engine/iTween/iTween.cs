// Stand-in for iTween (the plug-in can't be had here): RotateTo turns the target to "y" over "time", then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeInOutSine }

    Hashtable args;
    Vector3 from, to;
    float time = 1f, elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        for (iTween old; (old = target.GetComponent<iTween>()) != null; ) DestroyImmediate(old);
        iTween t = target.AddComponent<iTween>();
        t.args = args;
        t.from = t.to = target.transform.eulerAngles;
        t.to.y = Convert.ToSingle(args["y"]);
        t.time = Convert.ToSingle(args["time"]);
    }

    // easeInOutSine, the one ease the game asks for.
    void Update()
    {
        elapsed += Time.deltaTime;
        float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        float k = -0.5f * (Mathf.Cos(Mathf.PI * f) - 1f);
        transform.eulerAngles = f < 1f ? Vector3.Lerp(from, to, k) : to;
        if (f < 1f) return;
        enabled = false;
        Destroy(this);
        if (args["oncomplete"] is string m)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(m, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
    }
}
