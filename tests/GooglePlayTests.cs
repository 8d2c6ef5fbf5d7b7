/*
 * Drives the Title scene's English-SDK login paths end to end against the TestWorld server: device
 * check, guest, e-mail registration, e-mail login, Facebook, and Google Play purchases. Each test
 * seeds a returning player in w.server.players under the device id, builds the title and SDK
 * scenes through Start, then taps buttons by name and waits with RunUntil until the City loads or
 * a flag flips. Static state that outlives a TestWorld is reset in the constructor: the bind
 * status string, the Parse and Facebook sessions, and the NetworkGameObject log list. Because
 * xUnit makes a new instance per test, each test starts clean, and Dispose tears its world down.
 */
using System;
using System.Collections.Generic;
using Facebook;
using Parse;
using UnityEngine;
using Xunit;

public class GooglePlayTests : IDisposable
{
    /// <summary>
    /// One world per instance; xUnit constructs GooglePlayTests anew for every test, so server and
    /// scenes are never shared between tests.
    /// </summary>
    readonly TestWorld w = new TestWorld();

    /// <summary>
    /// Without these resets, a Parse or Facebook session or a bind status left by an earlier test
    /// would change which login branch the Title scene takes.
    /// </summary>
    public GooglePlayTests()
    {
        GameUI_Title_LoginSelect.enSdkBindStatus = string.Empty;
        ParseUser.LogOut();
        FB.Logout();
        // strs collects the log lines the purchase test searches with StartsWith and Contains;
        // stale lines from another test could satisfy those checks.
        NetworkGameObject.strs.Clear();
    }

    public void Dispose()
    {
        w.Dispose();
    }

    // A player with a role (a login goes on to the City); registered: the server knows the device.
    PlayerState Returning(bool registered = false)
    {
        // Assigning through the indexer replaces any earlier player for this device; bindStatus is
        // "1" when registered and null otherwise, and the Facebook test passes its auto flag here.
        return w.server.players[InitData.Instance.deviceId] = new PlayerState { name = "Lin", playerLevel = 5, bindStatus = registered ? "1" : null };
    }

    // The Title scene's start: SDKManager (ENGOOGLEPLAY) inits AfGooglePlayManager and logs in; the login select opens.
    static GameUI_Title_LoginSelect Start()
    {
        Scenes.BuildTitleLogin();
        Scenes.BuildSdk();
        // Fails the test instead of returning a panel that never opened.
        Assert.True(TestWorld.RunUntil(() => GameUI_Title.Ins.loginSelect.gameObject.activeSelf));
        return GameUI_Title.Ins.loginSelect;
    }

    static bool InCity()
    {
        // RunUntil returns false on timeout, so callers wrap this in Assert.True.
        return TestWorld.RunUntil(() => Application.loadedLevelName == "City");
    }

    [Fact]
    public void DeviceCheck_UnknownDeviceRegistered_LoginSelectOpens_EnLoginHookedOnce()
    {
        PlayerState p = Returning();
        Start();
        // Right after start the client holds "5" while the seeded player has no bind status; the
        // server side then becomes "1" without any tap.
        Assert.Equal("5", GameUI_Title_LoginSelect.enSdkBindStatus);
        Assert.True(TestWorld.RunUntil(() => p.bindStatus == "1"));
        Assert.False(GameUI_Title.Ins.login.gameObject.activeSelf);

        // A second Login call must not add a second handler: after the tap and half a second of
        // extra frames, the server counts exactly one login.
        SDKManager.ins.platformBaseIns.Login();
        Assert.True(TestWorld.RunUntil(() => GameUI_Title_LoginSelect.enSdkBindStatus == "1"));
        TestWorld.Tap("LoginSelect ClickLoginBt");
        Assert.True(InCity());
        TestWorld.Run(0.5f);
        Assert.Equal(1, p.logins);
    }

    [Fact]
    public void GuestLogin_SdkLoginWithDeviceId_PrefsSaved_ParseAccountMade()
    {
        PlayerState p = Returning();
        Start();
        TestWorld.Tap("LoginSelect ClickGuestBt");
        TestWorld.Tap("LoginSelect ClickLoginBt");
        Assert.True(InCity());
        string id = InitData.Instance.deviceId;
        Assert.Equal(id, p.uuId);
        // The guest login sends the device id as uuId with platform type "27", and stores it as
        // the login name.
        Assert.Equal("27", p.platformType);
        Assert.Equal(id, PlayerPrefs.GetString("EnLoginName"));
        // The Parse account is made asynchronously after the City loads, so this waits for it.
        Assert.True(TestWorld.RunUntil(() => ParseUser.CurrentUser != null));
        Assert.Equal(id, ParseUser.CurrentUser.Username);

        // its password is this device's own secret, not the device id; the next guest login signs in with it
        Assert.True(ParseUser.LogInAsync(id, id).IsFaulted);
        // Logging out first makes CurrentUser null, so the wait below shows that LoginEnGuest
        // itself signed in.
        ParseUser.LogOut();
        ((AfGooglePlayManager)SDKManager.ins.platformBaseIns).LoginEnGuest();
        Assert.True(TestWorld.RunUntil(() => ParseUser.CurrentUser != null));
    }

    [Fact]
    public void RegisterAndPlay_ChecksInput_ThenSignsUpAndLogsInByEmail()
    {
        PlayerState p = Returning();
        Start();
        TestWorld.Tap("Title ClickRegisterBt");
        GameUI_Title_Regist regist = GameUI_Title.Ins.regist;
        Assert.True(regist.gameObject.activeSelf);
        Assert.False(GameUI_Title.Ins.loginSelect.gameObject.activeSelf);

        // An empty form is refused with a confirm message; mismatched passwords are refused the
        // same way, and the server still counts no login.
        TestWorld.Tap("Regist ClickRegistPlayBt");
        Assert.Equal("Please input email.", GameUI_Confirm.Ins.label.text);
        string name = Guid.NewGuid().ToString("N") + "@mail.com";
        regist.nameLabel.text = name;
        regist.passLabel.text = "pass1";
        regist.passAgainLabel.text = "pass2";
        TestWorld.Tap("Regist ClickRegistPlayBt");
        Assert.Equal("Passwords do not match.", GameUI_Confirm.Ins.label.text);
        Assert.Equal(0, p.logins);

        // an e-mail already taken: the sign-up fails, the panel stays and nothing logs in
        string taken = Guid.NewGuid().ToString("N") + "@mail.com";
        // Signs up a real account under the taken address, then logs out so the client starts
        // without a session.
        new ParseUser { Username = taken, Password = "other", Email = taken }.SignUpAsync().Wait();
        ParseUser.LogOut();
        regist.nameLabel.text = taken;
        // Both passwords now read "pass1", so only the taken address can make the sign-up fail.
        regist.passAgainLabel.text = "pass1";
        TestWorld.Tap("Regist ClickRegistPlayBt");
        TestWorld.Run(0.5f);
        Assert.True(regist.gameObject.activeSelf);
        // The network cover is off again after the failure, leaving the panel usable.
        Assert.False(GameUI_NetingEx.Ins.cover.activeSelf);
        Assert.Null(ParseUser.CurrentUser);

        // With the fresh address the same form succeeds: sign-up, e-mail login and one server
        // login.
        regist.nameLabel.text = name;
        TestWorld.Tap("Regist ClickRegistPlayBt");
        Assert.True(InCity());
        Assert.Equal(1, p.logins);
        Assert.Equal(name, ParseUser.CurrentUser.Username);
        // EnLoginType 3 marks an e-mail login; name and password are kept in PlayerPrefs for the
        // next start.
        Assert.Equal(3, PlayerPrefs.GetInt("EnLoginType"));
        Assert.Equal(name, PlayerPrefs.GetString("EnLoginName"));
        Assert.Equal("pass1", PlayerPrefs.GetString("EnLoginPass"));
    }

    [Fact]
    public void EmailLogin_WrongPasswordFailsAndHidesCover_RightOneLogsIn()
    {
        string name = Guid.NewGuid().ToString("N") + "@mail.com";
        // The account exists before the world starts and is logged out, so the select panel must
        // use the typed credentials.
        new ParseUser { Username = name, Password = "right", Email = name }.SignUpAsync().Wait();
        ParseUser.LogOut();
        PlayerState p = Returning();
        GameUI_Title_LoginSelect select = Start();
        TestWorld.Tap("LoginSelect ClickEmailBt");
        select.nameLabel.text = name;
        select.passLabel.text = "wrong";
        TestWorld.Tap("LoginSelect ClickLoginBt");
        GameObject cover = GameUI_NetingEx.Ins.cover;
        // The cover shows as soon as the login goes out and is hidden again once the failure
        // confirm opens.
        Assert.True(cover.activeSelf);
        Assert.True(TestWorld.RunUntil(() => GameUI_Confirm.Ins.root.activeSelf));
        Assert.Equal("Login was failed.", GameUI_Confirm.Ins.label.text);
        Assert.False(cover.activeSelf);
        Assert.Equal(0, p.logins);

        TestWorld.Tap("ConfirmUI ClickConfirm");
        select.passLabel.text = "right";
        TestWorld.Tap("LoginSelect ClickLoginBt");
        Assert.True(InCity());
        Assert.Equal(1, p.logins);
        Assert.Equal(3, PlayerPrefs.GetInt("EnLoginType"));
        Assert.Equal(name, PlayerPrefs.GetString("EnLoginName"));
        Assert.Equal("right", PlayerPrefs.GetString("EnLoginPass"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void FacebookLogin_AutoKeepsSession_OtherwiseSignsInAgain(bool auto)
    {
        // Logs in to Facebook before the scene starts and keeps the token, so the end can tell
        // whether the session was reused.
        FB.Login("email", null);
        string token = FB.AccessToken;
        PlayerState p = Returning(auto);
        if (auto)
        {
            // A stored type 2 with a name puts the select panel in auto mode showing that name.
            PlayerPrefs.SetInt("EnLoginType", 2);
            PlayerPrefs.SetString("EnLoginName", "old name");
        }
        GameUI_Title_LoginSelect select = Start();
        Assert.Equal(auto ? "old name" : "", select.nameLabel.text);
        if (!auto)
        {
            TestWorld.Tap("LoginSelect ClickFacebookBt");
        }
        // FackbookAutoLogin comes from the saved prefs; without them the Facebook button sets
        // FacebookLogin.
        Assert.Equal(auto ? EnLoginType.FackbookAutoLogin : EnLoginType.FacebookLogin, select.enLoginType);
        TestWorld.Tap("LoginSelect ClickLoginBt");
        Assert.True(InCity());
        // Either way the name shown and stored is the one Facebook reports, replacing "old name".
        Assert.Equal(FB.standInUserName, select.nameLabel.text);
        Assert.Equal(FB.standInUserName, PlayerPrefs.GetString("EnLoginName"));
        Assert.Equal(2, PlayerPrefs.GetInt("EnLoginType"));
        // The server player's userId is the Parse user's object id.
        Assert.Equal(ParseUser.CurrentUser.ObjectId, p.userId);
        // Auto login keeps the token; the other path signs in again and receives a new one.
        Assert.Equal(auto, FB.AccessToken == token);
    }

    [Fact]
    public void Purchase_OrderCarriesProduct_UnpaidCreditsNothing_PaidIsCheckedAndCredited_InventoryConsumed()
    {
        PlayerState p = Returning();
        Start();
        TestWorld.Tap("LoginSelect ClickGuestBt");
        TestWorld.Tap("LoginSelect ClickLoginBt");
        Assert.True(InCity());
        AfGooglePlayManager gp = (AfGooglePlayManager)SDKManager.ins.platformBaseIns;
        // Each order is a platform "27" package for 5 money with the given sku as product id.
        Action<string> order = sku => SDKServer.Ins.SDKRequestOrderId(new SDKPackage { platformType = "27", money = 5, title = "gems", productId = sku });

        order("gem_300");
        // Unpaid: the order id reaches Pay, the purchase fails, and neither client nor server
        // gains gems.
        Assert.True(TestWorld.RunUntil(() => NetworkGameObject.strs.Exists(s => s.StartsWith("purchaseFailedEvent: purchase not paid"))));
        Assert.Contains("Pay() info.productId:gem_300 ---  info.orderId:PO000001", NetworkGameObject.strs);
        Assert.Equal(0, p.gem);
        Assert.Equal(0, GamePlayer.Instance.data.gem);

        // markPaidForTest lets the next purchase of that sku succeed; 300 gems credited also give
        // vipCharge 300 and vipLevel 2.
        GoogleIAB.markPaidForTest("gem_300");
        order("gem_300");
        Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.gem == 300));
        Assert.Equal(2, GamePlayer.Instance.data.vipLevel);
        Assert.Equal(300, GamePlayer.Instance.data.vipCharge);
        Assert.Equal(300, p.gem);

        // Paid, then the game stopped before consuming: the next inventory query consumes and credits it.
        gp.enabled = false;
        GoogleIAB.markPaidForTest("gem_60");
        order("gem_60");
        TestWorld.Run(0.5f);
        gp.enabled = true;
        // The inventory query finds the owned gem_60, consumes it and credits 60: 300 + 60 = 360
        // gems and vipCharge.
        gp.AfGooglePlayManagerQueryInventory(new List<string> { "gem_60" });
        Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.gem == 360));
        Assert.Equal(360, p.vipCharge);
        Assert.Empty(PlayerLoop.errors);
    }
}
