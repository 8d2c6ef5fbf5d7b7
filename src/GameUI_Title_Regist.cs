/// <summary>
/// 注册面板：邮箱、密码、确认密码，注册并进入游戏。
/// </summary>
public class GameUI_Title_Regist : GameUI
{
    public UIInput nameLabel;
    public UIInput passLabel;
    public UIInput passAgainLabel;

    /// <summary>
    /// 注册并进入：以注册方式走登录按钮。
    /// </summary>
    void ClickRegistPlayBt()
    {
        // Set first because subscribers to clickLoginBtCallBack run inside ClickLoginBt and read
        // enLoginType from loginSelect.
        GameUI_Title.Ins.loginSelect.enLoginType = EnLoginType.RegistPlay;
        GameUI_Title.Ins.loginSelect.ClickLoginBt();
    }
}
