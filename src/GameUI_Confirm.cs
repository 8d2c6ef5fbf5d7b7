/*
 * Shared confirm box: Show sets the text and which buttons are visible, and each click handler
 * hides the box and then raises the confirm or cancel event.
 */
using UnityEngine;

/// <summary>
/// 确认框：SHOW 只显示文字，CENTER 只有确定，ALL 有确定和取消。
/// </summary>
public class GameUI_Confirm : MonoBehaviour
{
    public static GameUI_Confirm Ins;

    public delegate void ClickConfirmCallBack();

    /// <summary>
    /// Subscribers stay attached across shows, so each one fires on every later confirm until it
    /// unsubscribes.
    /// </summary>
    public event ClickConfirmCallBack clickConfirmCallBack;
    public event ClickConfirmCallBack clickCancelCallBack;

    public GameObject root;
    public UILabel label;
    public GameObject confirmBt;
    public GameObject cancelBt;

    void Awake()
    {
        Ins = this;
    }

    public void Show(GameConfirmType type, string text)
    {
        root.SetActive(true);
        label.text = text;
        confirmBt.SetActive(type != GameConfirmType.SHOW);
        cancelBt.SetActive(type == GameConfirmType.ALL);
    }

    void ClickConfirm()
    {
        // Hiding before the callback lets a subscriber call Show again and leave the box visible.
        root.SetActive(false);
        if (clickConfirmCallBack != null)
        {
            clickConfirmCallBack();
        }
    }

    void ClickCancel()
    {
        root.SetActive(false);
        if (clickCancelCallBack != null)
        {
            clickCancelCallBack();
        }
    }
}
