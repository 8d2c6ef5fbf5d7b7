// Stand-in for NGUI's UIInput (NGUI can't be had here): typed text arrives as OnInput, as NGUI's UICamera sends it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public string text = "";

    void OnInput(string input)
    {
        text += input;
    }
}
