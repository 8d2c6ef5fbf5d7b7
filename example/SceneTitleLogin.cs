/*
 * Builds the Title scene's login UI under one Title object. It has the login screen, a
 * login-select form with name and password inputs, a registration form with a repeated password
 * input, and the network-wait overlay.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the Title scene's login screens. Taps: "LoginSelect ClickGuestBt|ClickEmailBt|
    /// ClickFacebookBt|ClickLoginBt", "Title ClickRegisterBt", "Regist ClickRegistPlayBt".
    /// </summary>
    public static void BuildTitleLogin()
    {
        GameObject titleObj = Obj("Title");
        GameUI_Title title = titleObj.AddComponent<GameUI_Title>();
        title.login = Add<GameUI>("Login", titleObj);

        // The login-select and register forms are created with the false flag, unlike Login and
        // NetingEx.
        title.loginSelect = Add<GameUI_Title_LoginSelect>("LoginSelect", titleObj, false);
        title.loginSelect.nameLabel = Add<UIInput>("LoginName", title.loginSelect.gameObject);
        title.loginSelect.passLabel = Add<UIInput>("LoginPass", title.loginSelect.gameObject);

        title.regist = Add<GameUI_Title_Regist>("Regist", titleObj, false);
        title.regist.nameLabel = Add<UIInput>("RegistName", title.regist.gameObject);
        title.regist.passLabel = Add<UIInput>("RegistPass", title.regist.gameObject);
        title.regist.passAgainLabel = Add<UIInput>("RegistPassAgain", title.regist.gameObject);

        GameUI_NetingEx neting = Add<GameUI_NetingEx>("NetingEx", titleObj);
        // The cover under NetingEx also starts with the false flag.
        neting.cover = Obj("NetingCover", neting.gameObject, false);
    }
}
