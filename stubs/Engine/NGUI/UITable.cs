// Stand-in for NGUI's UITable (NGUI can't be had here): it lays its active children out in one column.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public bool repositionNow;

    void LateUpdate()
    {
        if (repositionNow) Reposition();
    }

    public void Reposition()
    {
        repositionNow = false;
        int i = 0;
        foreach (Transform t in transform)
            if (t.gameObject.activeSelf) t.localPosition = new Vector3(0f, -100f * i++, 0f);
    }
}
