// Stand-in for NGUI's UIWidget (NGUI can't be had here): a color and an alpha, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public float alpha { get { return color.a; } set { color.a = value; } }
}
