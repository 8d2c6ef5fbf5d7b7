/*
 * Holds the title panels. ClickRegisterBt swaps the login-select panel for the registration panel
 * through GameUI's plain SetActive toggles.
 */
using UnityEngine;

/// <summary>
/// 标题界面：登录、登录方式选择、注册三个面板。
/// </summary>
public class GameUI_Title : HxSingleMono<GameUI_Title>
{
    public GameUI login;
    public GameUI_Title_LoginSelect loginSelect;
    public GameUI_Title_Regist regist;

    /// <summary>
    /// 注册按钮：打开注册面板。
    /// </summary>
    public void ClickRegisterBt()
    {
        loginSelect.CloseUI(GameUIType.NONE);
        regist.OpenUI(GameUIType.NONE);
    }
}
