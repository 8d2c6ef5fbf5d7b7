/*
 * Exercises the client's network layer against the TestWorld server: SDK login and re-login, the
 * stale-config prompt, order requests per SDK platform, logout, response decoding, URL building
 * and channel ids. Each test builds its own TestWorld in a using block, usually seeds a returning
 * player, builds scenes through Scenes and waits with RunUntil. Log captures Console output around
 * an action so the tests can check the lines that the pay and logout code prints.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class NetworkTests
{
    // A player who already has a role, so a login goes on to the City.
    static void ReturningPlayer(TestWorld w)
    {
        // gem 20 lets the re-login test see the refresh to 80.
        w.server.players[InitData.Instance.deviceId] = new PlayerState { name = "Lin", playerLevel = 5, gem = 20 };
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while act runs; finally restores it even when an
    /// assertion inside act throws, so later output goes to the real console.
    /// </summary>
    static string Log(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { act(); } finally { Console.SetOut(old); }
        return log.ToString();
    }

    [Fact]
    public void SdkLogin_FillsPlayerAndEntersCity_ReLoginRefreshesInPlace()
    {
        using (var w = new TestWorld())
        {
            ReturningPlayer(w);
            Scenes.BuildSdk(SDKPlatformType.PP);
            Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "City"));
            Assert.Equal("Lin", GamePlayer.Instance.data.name);
            Assert.Equal(5, GamePlayer.Instance.data.playerLevel);
            // No music is playing once the SDK login has reached the City.
            Assert.Null(GameMusicManager.ins.playing);
            Assert.Equal("0", w.Player.platformType);

            // A marker made in the City: if re-login reloaded the scene the marker would be
            // destroyed and Find would not return it.
            GameObject cityObject = new GameObject("marker");
            w.Player.gem = 80;
            // With isReLogin set, the login refreshes player data in place and then clears the
            // flag.
            SDKManager.ins.isReLogin = true;
            SDKServer.Ins.SDKLogin(new SDKPackage { uuId = InitData.Instance.deviceId, platformType = "0" });
            Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.gem == 80));
            Assert.False(SDKManager.ins.isReLogin);
            TestWorld.Run(0.5f);
            Assert.True(GameObject.Find("marker") == cityObject);
            // Two logins: the one at start-up and this re-login.
            Assert.Equal(2, w.Player.logins);
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void StaleConfig_ConfirmSavesNextVersionAndQuits_NewStartReadsIt()
    {
        using (var w = new TestWorld())
        {
            ReturningPlayer(w);
            // Config version 4 from the server makes the client show the update confirm instead of
            // entering the City.
            w.server.configVersion = 4;
            Scenes.BuildSdk(SDKPlatformType.PP);
            Assert.True(TestWorld.RunUntil(() => GameUI_Confirm.Ins.root.activeSelf));
            Assert.Contains("updated", GameUI_Confirm.Ins.label.text);
            TestWorld.Tap("ConfirmUI ClickConfirm");
            Assert.True(PlayerLoop.quitRequested);
            Assert.NotEqual("City", Application.loadedLevelName);

            // After a restart, BuildCore reads the version the confirm saved, which is 1 here.
            TestWorld.Restart();
            Scenes.BuildCore();
            Assert.Equal(1, InitData.Instance.configVersion);
        }
    }

    [Fact]
    public void PayOrder_PerPlatformAmountAndOrderId_FailShowsNoticeAndPaysNothing()
    {
        using (var w = new TestWorld())
        {
            ReturningPlayer(w);
            Scenes.BuildSdk(SDKPlatformType.QIHU360);
            Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "City"));
            string user = SDKManager.ins.userInfo.userId;
            // Each case gives the platform, the money Pay prints for an order of 6, and the order
            // id prefix: QIHU360, OPPO and LJ print 600, PP prints 6, and LJ prefixes the user id
            // and a comma.
            var cases = new[] { (SDKPlatformType.QIHU360, 600, ""), (SDKPlatformType.OPPO, 600, ""), (SDKPlatformType.LJ, 600, user + ","), (SDKPlatformType.PP, 6, "") };
            foreach (var (type, money, prefix) in cases)
            {
                SDKManager.ins.platformType = type;
                // orderNum changes when the server reply arrives, so the wait watches it rather
                // than a fixed time.
                string before = SDKManager.ins.orderNum;
                string log = Log(() =>
                {
                    SDKServer.Ins.SDKRequestOrderId(new SDKPackage { money = 6, title = "Gems" });
                    Assert.True(TestWorld.RunUntil(() => SDKManager.ins.orderNum != before));
                });
                string orderId = prefix + SDKManager.ins.orderNum;
                Assert.Contains("Pay " + orderId + " money:" + money + " Gems", log);
                // The server stores the requested 6 for the order whatever the printed money.
                Assert.Equal(6, w.Player.orders[SDKManager.ins.orderNum]);
                Assert.Contains("TalkingData RequestPay order:" + orderId, log);
            }
            Assert.Equal(4, w.Player.orders.Count);
            // Heartbeats every 3 seconds, so at least two more arrive within 7 seconds.
            Assert.Equal(3f, GameHeart.ins.heartTime);
            int beats = w.Player.heartbeats;
            Assert.True(TestWorld.RunUntil(() => w.Player.heartbeats >= beats + 2, 7f));

            string failLog = Log(() =>
            {
                // money 0 makes the order fail: the LANG_10116 notice opens, nothing reaches
                // TalkingData and the order count stays 4.
                SDKServer.Ins.SDKRequestOrderId(new SDKPackage { money = 0, title = "Gems" });
                Assert.True(TestWorld.RunUntil(() => GameUI_Confirm.Ins.root.activeSelf));
            });
            Assert.Equal(ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_10116), GameUI_Confirm.Ins.label.text);
            Assert.DoesNotContain("TalkingData", failLog);
            Assert.Equal(4, w.Player.orders.Count);
        }
    }

    [Fact]
    public void Logout_ReachesServerAndHandlerGetsReply_SecondLogoutIsAnError()
    {
        using (var w = new TestWorld())
        {
            Scenes.BuildMessageBox();
            // userId u42 and online let the test see the logout reach the server and the printed
            // reply carry the id.
            w.server.players[InitData.Instance.deviceId] = new PlayerState { userId = "u42", online = true };
            string log = Log(() =>
            {
                SDKServer.Ins.GameLogOut();
                Assert.True(TestWorld.RunUntil(() => !w.Player.online));
                TestWorld.Run(0.2f);
            });
            Assert.Contains("已成功厂商服务器:u42", log);

            // The second logout gets PLAYER_NOT_FOUND from the server, shown by name in the
            // message box.
            SDKServer.Ins.GameLogOut();
            Assert.True(TestWorld.RunUntil(() => GameUI_MessageBox.g_messageBox.root.activeSelf));
            Assert.Equal("PLAYER_NOT_FOUND", GameUI_MessageBox.g_messageBox.label.text);
        }
    }

    [Fact]
    public void Replies_PlainErrorAndMalformed_AddressesAndMsgHeader()
    {
        using (var w = new TestWorld())
        {
            Scenes.BuildMessageBox();
            GameObject box = GameUI_MessageBox.g_messageBox.root;
            // A reply without an error field decodes as NO_ERROR and keeps the JSON as its value.
            Response plain = PackageModel.GetResponse("{\"player\":{\"name\":\"Lin\"}}", new byte[] { 1 });
            Assert.Equal(GameErrorType.NO_ERROR, plain.errorMsg);
            Assert.Equal("{\"player\":{\"name\":\"Lin\"}}", plain.value);

            // Code 5 with tag 7 maps to NOT_ENOUGH, keeps the message as a quoted JSON string, and
            // opens the message box with the enum's name.
            Response error = PackageModel.GetResponse(GameServer.Error(5, "no gems", 7), null);
            Assert.Equal(GameErrorType.NOT_ENOUGH, error.errorMsg);
            Assert.Equal("\"no gems\"", error.value);
            Assert.Equal(7, error.tag);
            Assert.True(box.activeSelf);
            Assert.Equal("NOT_ENOUGH", GameUI_MessageBox.g_messageBox.label.text);
            TestWorld.Tap("MessageBox ClickClose");
            // Codes 0 to 3 decode to their enum values without opening the box, which stays closed
            // after the loop.
            foreach (int skipped in new[] { 0, 1, 2, 3 })
            {
                Assert.Equal((GameErrorType)skipped, PackageModel.GetResponse(GameServer.Error(skipped, "x"), null).errorMsg);
            }
            Assert.False(box.activeSelf);

            // Malformed JSON is not treated as an error: NO_ERROR, raw text kept, no box.
            Response bad = PackageModel.GetResponse("{\"error\":oops}", null);
            Assert.Equal(GameErrorType.NO_ERROR, bad.errorMsg);
            Assert.Equal("{\"error\":oops}", bad.value);
            Assert.False(box.activeSelf);

            // Each URL type maps to one path segment under the server URL.
            var areas = new[] { (ServerUrlType.Login, "cardloginserver"), (ServerUrlType.Cnd, "cdn"), (ServerUrlType.Logic, "logic"),
                (ServerUrlType.First, "first"), (ServerUrlType.Pay, "cardpayserver"), (ServerUrlType.Chat, "chat") };
            foreach (var (type, area) in areas)
            {
                PostParam param = new PostParam(type);
                param.AddPair("act");
                Assert.Equal(w.server.Url + "/" + area + "/act", param.GetParamString());
            }

            WWW www;
            // Post records the message id in NetBase.hash["msg"]; the second post overwrites 105
            // with 107.
            NetworkUtil.Post(105, out www, null, NetBase.LogicUrl + "/heart");
            Assert.Equal(105, NetBase.hash["msg"]);
            NetworkUtil.Post(107, out www, null, NetBase.LogicUrl + "/heart");
            Assert.Equal(107, NetBase.hash["msg"]);
            Assert.True(TestWorld.RunUntil(() => www.isDone));
            Assert.Null(www.error);
        }
    }

    [Fact]
    public void Channels_AsAndBaidu91_LoginCarriesAppIdAndChannelId()
    {
        // Each platform gets a fresh world; its channel id reaches both the SDK instance and the
        // server, appId is "0", and platformType is the enum's integer value.
        foreach (var (type, channel) in new[] { (SDKPlatformType.AS, "100013"), (SDKPlatformType.BAIDU91, "100011") })
        {
            using (var w = new TestWorld())
            {
                ReturningPlayer(w);
                Scenes.BuildSdk(type);
                Assert.True(TestWorld.RunUntil(() => w.Player.logins == 1));
                Assert.Equal(channel, SDKManager.ins.platformBaseIns.CHANNELID);
                Assert.Equal(channel, w.Player.channelId);
                Assert.Equal("0", w.Player.appId);
                Assert.Equal(((int)type).ToString(), w.Player.platformType);
            }
        }
    }
}
