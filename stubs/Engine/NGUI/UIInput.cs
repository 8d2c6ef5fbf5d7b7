// Stand-in for NGUI's UIInput (NGUI can't be had here): the host types by setting text.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = "";
}
