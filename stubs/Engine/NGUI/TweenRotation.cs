// Stand-in for NGUI's TweenRotation (NGUI can't be had here): it turns localRotation through Euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}
