using UnityEngine;

/// <summary>
/// MonoBehaviour 单例基类：醒来时把自己设为 Ins，最后醒来的为准。
/// </summary>
public class HxSingleMono<T> : MonoBehaviour where T : HxSingleMono<T>
{
    public static T Ins;

    protected virtual void Awake()
    {
        Ins = (T)this;
    }
}
