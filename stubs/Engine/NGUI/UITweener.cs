// Stand-in for NGUI's UITweener (NGUI can't be had here). Unlike a tween added in the editor, it starts disabled: Play runs it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    float factor;
    int dir = 1;

    protected UITweener() { enabled = false; }

    protected abstract void Sample(float f);

    public void Play(bool forward)
    {
        dir = forward ? 1 : -1;
        enabled = true;
    }

    public void Reset()
    {
        factor = dir > 0 ? 0f : 1f;
        Sample(factor);
    }

    void Update()
    {
        factor = Mathf.Clamp01(factor + (duration > 0f ? Time.deltaTime / duration : 1f) * dir);
        Sample(factor);
        if (factor > 0f && factor < 1f) return;
        enabled = false;
        if (!string.IsNullOrEmpty(callWhenFinished))
            (eventReceiver != null ? eventReceiver : gameObject).SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }
}
