/*
 * Two-step front for the confirm box: SetConfirm stores the type and text, and InstanceUIObj
 * passes them to GameUI_Confirm.Show. Calling InstanceUIObj without SetConfirm repeats the
 * previous content.
 */
using UnityEngine;

/// <summary>
/// 确认框的调用入口：SetConfirm 设内容，InstanceUIObj 弹出 GameUI_Confirm。
/// </summary>
public class GameUI_Con_Other_Confirm : MonoBehaviour
{
    public static GameUI_Con_Other_Confirm Ins;

    public GameUI_Confirm confirm;

    private GameConfirmType confirmType;
    private string confirmText;

    void Awake()
    {
        Ins = this;
    }

    public void SetConfirm(GameConfirmType type, string text)
    {
        confirmType = type;
        confirmText = text;
    }

    public void InstanceUIObj()
    {
        confirm.Show(confirmType, confirmText);
    }
}
