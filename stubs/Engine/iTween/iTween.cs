// Stand-in for iTween (the plug-in can't be had here): RotateTo turns the target over "time", then sends "oncomplete".
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutQuad, easeInOutSine }

    Hashtable args;
    Vector3 from, to;
    float time = 1f, elapsed;
    bool local;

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
        t.local = args["islocal"] is bool b && b;
        t.from = t.to = t.local ? target.transform.localEulerAngles : target.transform.eulerAngles;
        if (args["rotation"] is Vector3 r) t.to = r;
        if (args.ContainsKey("x")) t.to.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) t.to.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) t.to.z = Convert.ToSingle(args["z"]);
        if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        float k = args["easetype"] is EaseType e && e == EaseType.linear ? f : -0.5f * (Mathf.Cos(Mathf.PI * f) - 1f);
        Vector3 v = f < 1f ? Vector3.Lerp(from, to, k) : to;
        if (local) transform.localEulerAngles = v;
        else transform.eulerAngles = v;
        if (f < 1f) return;
        enabled = false;
        Destroy(this);
        if (args["oncomplete"] is string m)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(m, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
    }
}
