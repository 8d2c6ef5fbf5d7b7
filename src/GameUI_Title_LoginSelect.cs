/*
 * Keeps the chosen login type and the typed credentials for whoever subscribes to
 * clickLoginBtCallBack. OpenUI preselects the type from PlayerPrefs, and the three buttons change
 * it. ClickLoginBt copies the inputs into userNameStr and userPasswordStr before raising the
 * event, so subscribers read them from those fields.
 */
using UnityEngine;

/// <summary>
/// 登录方式选择面板：选游客、邮箱或 Facebook，再点登录按钮。
/// </summary>
public class GameUI_Title_LoginSelect : GameUI
{
    public delegate void ClickLoginBtCallBack();

    public event ClickLoginBtCallBack clickLoginBtCallBack;

    // 服务器返回的设备绑定状态，"5" 为新设备
    public static string enSdkBindStatus = string.Empty;

    public EnLoginType enLoginType = EnLoginType.GuestLogin;
    public UIInput nameLabel;
    public UIInput passLabel;
    public string userNameStr = string.Empty;
    public string userPasswordStr = string.Empty;

    /// <summary>
    /// 打开时按上次的登录方式选好（新设备为游客）；Facebook 显示昵称，邮箱填上账号密码。
    /// </summary>
    public override void OpenUI(GameUIType type)
    {
        base.OpenUI(type);
        // A missing key reads as 0, so a first launch and bind status "5" both fall to guest. A
        // stored 3 selects email and refills both inputs.
        int last = enSdkBindStatus == "5" ? 0 : PlayerPrefs.GetInt(EnLoginPrefer.EnLoginType.ToString());
        if (last == 2)
        {
            // Restoring picks FackbookAutoLogin, whereas the Facebook button picks FacebookLogin.
            enLoginType = EnLoginType.FackbookAutoLogin;
            nameLabel.text = PlayerPrefs.GetString(EnLoginPrefer.EnLoginName.ToString());
        }
        else if (last == 3)
        {
            enLoginType = EnLoginType.EmailLogin;
            nameLabel.text = PlayerPrefs.GetString(EnLoginPrefer.EnLoginName.ToString());
            passLabel.text = PlayerPrefs.GetString(EnLoginPrefer.EnLoginPass.ToString());
        }
        else
        {
            enLoginType = EnLoginType.GuestLogin;
        }
    }

    void ClickGuestBt()
    {
        enLoginType = EnLoginType.GuestLogin;
    }

    void ClickEmailBt()
    {
        enLoginType = EnLoginType.EmailLogin;
    }

    void ClickFacebookBt()
    {
        enLoginType = EnLoginType.FacebookLogin;
    }

    /// <summary>
    /// 登录按钮：记下输入的账号密码，按所选方式登录。
    /// </summary>
    public void ClickLoginBt()
    {
        // Copied before the event so subscribers see the current input without touching the
        // UIInputs.
        userNameStr = nameLabel.text;
        userPasswordStr = passLabel.text;
        if (clickLoginBtCallBack != null)
        {
            clickLoginBtCallBack();
        }
    }
}
