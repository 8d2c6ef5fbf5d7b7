/*
 * Shows and hides the cover object; nothing counts nested calls, so a single hide clears it.
 */
using UnityEngine;

/// <summary>
/// 联网中遮罩：等待登录时挡住界面。
/// </summary>
public class GameUI_NetingEx : HxSingleMono<GameUI_NetingEx>
{
    public GameObject cover;

    public void AppearNetingUI()
    {
        cover.SetActive(true);
    }

    public void HideNetingUI()
    {
        cover.SetActive(false);
    }
}
