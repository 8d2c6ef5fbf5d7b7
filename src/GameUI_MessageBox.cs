/*
 * Error popup that survives scene loads. OpenAndInitCai shows the error enum's name as text, and
 * ClickClose hides the root.
 */
using UnityEngine;

/// <summary>
/// 服务器错误提示框。
/// </summary>
public class GameUI_MessageBox : MonoBehaviour
{
    public static GameUI_MessageBox g_messageBox;

    public GameObject root;
    public UILabel label;

    void Awake()
    {
        g_messageBox = this;
        DontDestroyOnLoad(gameObject);
    }

    public void OpenAndInitCai(GameErrorType error)
    {
        root.SetActive(true);
        label.text = error.ToString();
    }

    void ClickClose()
    {
        root.SetActive(false);
    }
}
