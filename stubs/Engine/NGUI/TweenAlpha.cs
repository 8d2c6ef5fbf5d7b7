// Stand-in for NGUI's TweenAlpha (NGUI can't be had here): it fades the widgets on its object and below.
using UnityEngine;

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;

    protected override void Sample(float f)
    {
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>()) w.alpha = Mathf.Lerp(from, to, f);
    }
}
