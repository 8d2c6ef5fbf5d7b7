// Stand-in for NGUI's UITexture (NGUI can't be had here).
using UnityEngine;

public class UITexture : UIWidget
{
    public Texture mainTexture;

    public void MakePixelPerfect()
    {
        if (mainTexture != null) transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
    }
}
