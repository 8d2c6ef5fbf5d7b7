// Stand-in for NGUI's TweenPosition (NGUI can't be had here): it moves localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}
