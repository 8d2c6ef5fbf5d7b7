using UnityEngine;

/// <summary>
/// The example's part of the mystery shop's item template: each copy's buy button takes its slot's
/// name (BuyBt1 ... BuyBt8), so that a tap can name one of the eight.
/// </summary>
public class MysteryBuyButton : MonoBehaviour
{
    void Start()
    {
        name = "BuyBt" + transform.parent.GetComponent<GameUI_Ctrl_MysteryItem>().index;
    }
}
