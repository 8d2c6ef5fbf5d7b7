/*
 * Plays City screens end to end. A player state is placed on the TestWorld's server, a login
 * request brings in the City scene, and taps plus simulated time then drive stage panels, attempt
 * purchases, sweeps and the mystery shop. Assertions read both the client's view (labels,
 * GamePlayer.Instance.data) and the server's copy (w.Player); some tests change both together to
 * keep them in step. The camera, spinner and pool tests skip login and build only the City
 * screens.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// City screens: stage panels, the mystery shop, the city camera, the loading spinner, the object pool.
public class CityTests : IDisposable
{
    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets its own TestWorld, ended in
    /// Dispose.
    /// </summary>
    readonly TestWorld w = new TestWorld();

    public void Dispose() { w.Dispose(); }

    // The player (this state on the server) logs in and the game loads the City.
    void EnterCity(Action<PlayerState> setup)
    {
        // The base state every login starts from: level 12, 60 stamina and 100 gems. setup then
        // changes only what a test needs.
        PlayerState p = new PlayerState { name = "Ann", playerLevel = 12, st = 60, gem = 100 };
        setup(p);
        w.server.players[InitData.Instance.deviceId] = p;
        ServerActivities.Instance.shop = null;
        PostParam login = new PostParam(ServerUrlType.Login);
        login.AddPair("sdkLogin/platformType=ENGOOGLEPLAY/uuId=u1/userId=u1/appId=a/channelId=c");
        ServerHelper.Instance.Send(103, login, LoginCtrl.LoginResponse);
        // Login counts as finished once the loaded level becomes City.
        Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "City"));
    }

    static void Stage(PlayerState p, int count, int star)
    {
        // count is attempts already used today: 10 with the base limit of 10 shows "0/10" on the
        // panel. This replaces any earlier fields stored for ba10001.
        p.fields["ba10001"] = new Dictionary<string, CityField> { { "fi_1", new CityField { count = count, star = star } } };
    }

    static GameUI_GuanQiaChildCtrl Panel(string name) { return GameObject.Find(name).GetComponent<GameUI_GuanQiaChildCtrl>(); }

    /// <summary>
    /// The confirm dialog's text, where most refusals in these tests show up.
    /// </summary>
    static string Confirm { get { return GameUI_Confirm.Ins.label.text; } }

    [Fact]
    public void StagePanel_ShowsStageDropsAndButtons()
    {
        EnterCity(p => Stage(p, 10, 3));
        GameUI_GuanQiaChildCtrl cleared = Panel("1-89"), fresh = Panel("0-88");
        // The fields read id, stage name, exp reward 20 and "0/10" attempts left for the cleared
        // stage.
        Assert.Equal("1-1 Village Gate 20 0/10", cleared.Label_FieldID.text + " " + cleared.Lable_GuanQiaName.text + " "
            + cleared.Label_GetExp_value.text + " " + cleared.Label_CanFightCount.text);
        // Drop icons come in this order: card, skill, equip, item.
        Assert.Equal(new[] { DropType.CARD, DropType.SKILL, DropType.EQUIP, DropType.ITEM }, Array.ConvertAll(cleared.iconCtrl, i => i.type));
        Assert.Equal("PetIcon/pet_10001", cleared.array_Drops[0].mainTexture.name);
        Assert.True(cleared.Stars[2].StarOK.activeSelf);
        // none left, 3 stars at VIP 0: only the gem quick fight
        Assert.True(cleared.Btn_QuickFightUseGems.activeSelf);
        Assert.False(cleared.Btn_QuickFight.activeSelf);
        // new, no drops, no stars: no quick fight at VIP 0
        Assert.True(fresh.label_NotDrop.gameObject.activeSelf);
        Assert.False(fresh.Btn_QuickFight.activeSelf);
    }

    [Fact]
    public void Fight_NeedsStaminaThenEntersBattle()
    {
        // With no stamina, tapping fight opens the fast-buy panel priced at 10.
        EnterCity(p => p.st = 0);
        TestWorld.Tap("0-88 ClickGoFight");
        Assert.True(TestWorld.RunUntil(() => GameUI_Con_Other_FastBuy.Ins.root.activeSelf));
        Assert.Equal("10", GameUI_Con_Other_FastBuy.Ins.priceLabel.text);
        TestWorld.Tap("FastBuy ClickFastBuy");
        // Buying stamina sets it to 30 and takes 10 of the 100 gems, leaving 90 on the server.
        Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.st == 30));
        Assert.Equal(90, w.Player.gem);

        // The fight costs 1 stamina (30 to 29) and records one attempt for field fi_2 of ba10001.
        TestWorld.Tap("0-88 ClickGoFight");
        Assert.True(TestWorld.RunUntil(() => Application.loadedLevelName == "Battle"));
        // both sides' pets and the battlefield were downloaded before the battle scene
        Assert.True(ModxIO.Ins.models.ContainsKey("pe10001") && ModxIO.Ins.models.ContainsKey("ba10001"));
        Assert.Equal("pe10001", FightData.Ins.playerFightDatas.fighters[0].cardId);
        Assert.Equal(1, w.Player.fields["ba10001"]["fi_2"].count);
        Assert.Equal(29, w.Player.st);
    }

    [Fact]
    public void Fight_WithNoneLeft_BuysFiveUpToTheVipLimit()
    {
        EnterCity(p => Stage(p, 10, 3));
        GameUI_GuanQiaChildCtrl panel = Panel("1-89");
        TestWorld.Tap("1-89 ClickGoFight");
        // 30 gems buy five attempts: "0/10" becomes "5/15", and gems fall from 100 to 70.
        Assert.Equal("Spend 30 gems for five more attempts?", Confirm);
        TestWorld.Tap("ConfirmUI ClickConfirm");
        Assert.True(TestWorld.RunUntil(() => panel.Label_CanFightCount.text == "5/15"));
        Assert.Equal(70, w.Player.gem);

        // used up again: VIP 0 allows one purchase, VIP 2 the next (40 gems); VIP 10's six are the most
        ServerBattleDailyInfo daily = GameBattles.Instance.GetDaily("ba10001", "fi_1");
        // A count of 15 uses up all 15 attempts. RefreshCount redraws the panel from the daily
        // record before the next tap.
        daily.count = 15;
        panel.RefreshCount();
        TestWorld.Tap("1-89 ClickGoFight");
        Assert.Equal("Reach VIP 2 to buy more attempts for 40 gems.", Confirm);
        GamePlayer.Instance.data.vipLevel = 10;
        // 10 base attempts plus 6 purchases of 5 make 40, all used, so the panel again shows none
        // left, now at the purchase cap.
        daily.buyCount = 6;
        daily.count = 40;
        panel.RefreshCount();
        TestWorld.Tap("1-89 ClickGoFight");
        Assert.Equal("No more attempts can be bought today.", Confirm);
    }

    [Fact]
    public void QuickFightUseGems_RefusedPurchaseLeavesNoHandler_NextOneSweepsOnce()
    {
        // Builds the message box that the refused purchase is expected to open.
        Scenes.BuildMessageBox();
        // 10 gems is too few for the gem sweep, so the first confirm ends in the message box.
        EnterCity(p => { p.gem = 10; Stage(p, 10, 3); });
        GameUI_GuanQiaChildCtrl panel = Panel("1-89");
        TestWorld.Tap("1-89 ClickQuickFightUseGems");
        TestWorld.Tap("ConfirmUI ClickConfirm");
        Assert.True(TestWorld.RunUntil(() => GameUI_MessageBox.g_messageBox.root.activeSelf));
        TestWorld.Tap("MessageBox ClickClose");

        // Gems are raised on the server's player state before the next purchase.
        w.Player.gem = 100;
        TestWorld.Tap("1-89 ClickQuickFightUseGems");
        TestWorld.Tap("ConfirmUI ClickConfirm");
        // After the purchase confirm comes the sweep confirm for five times; one more confirm
        // performs the sweep.
        Assert.True(TestWorld.RunUntil(() => Confirm == "Sweep this stage? Times: 5"));
        TestWorld.Tap("ConfirmUI ClickConfirm");
        // Five sweeps at the 20 exp shown on the panel make 100. A second sweep would push exp
        // past 100 and show the message box, and the extra half second gives it time to happen.
        Assert.True(TestWorld.RunUntil(() => panel.Label_CanFightCount.text == "0/15"));
        TestWorld.Run(0.5f);
        Assert.False(GameUI_MessageBox.g_messageBox.root.activeSelf);
        Assert.Equal(100, w.Player.exp);
        Assert.Empty(PlayerLoop.errors);
    }

    [Fact]
    public void QuickFight_NeedsLevelAttemptsAndStamina()
    {
        EnterCity(p => { p.playerLevel = 9; p.st = 3; Stage(p, 5, 3); });
        GameUI_GuanQiaChildCtrl panel = Panel("1-89");
        TestWorld.Tap("1-89 ClickQuickFight");
        // Level 9 is below the level-10 sweep requirement.
        Assert.Equal("Sweeping opens at level 10.", Confirm);

        // The level is raised on the client data and the server copy together so they agree.
        GamePlayer.Instance.data.playerLevel = w.Player.playerLevel = 12;
        TestWorld.Tap("1-89 ClickQuickFight");
        Assert.Equal("Sweep this stage? Times: 5", Confirm);
        TestWorld.Tap("ConfirmUI ClickConfirm");
        // 3 stamina is too few for five sweeps, so the fast-buy panel opens instead.
        Assert.True(TestWorld.RunUntil(() => GameUI_Con_Other_FastBuy.Ins.root.activeSelf));

        // With 60 stamina, five sweeps at 1 each leave 55, "5/10" becomes "0/10", and 5 × 20 gives
        // 100 exp.
        GamePlayer.Instance.data.st = w.Player.st = 60;
        TestWorld.Tap("1-89 ClickQuickFight");
        TestWorld.Tap("ConfirmUI ClickConfirm");
        Assert.True(TestWorld.RunUntil(() => panel.Label_CanFightCount.text == "0/10"));
        Assert.Equal(55, GamePlayer.Instance.data.st);
        Assert.Equal(100, w.Player.exp);
        // One drop entry per sweep, five in all.
        Assert.Equal("Iron Sword x1, Milk x1, Flame Cub x1, sk50001 x1, Iron Sword x1", panel.transform.Find("Drops").GetComponent<UILabel>().text);

        TestWorld.Tap("1-89 ClickQuickFight");
        // With no attempts left, the sweep is refused before any confirm.
        Assert.Equal("No attempts left to sweep.", Confirm);
    }

    [Fact]
    public void MysteryShop_OpensAndBuys()
    {
        EnterCity(p => { p.crystal = 60; p.gem = 50; p.money = 500; });
        GameUI_MysteryShop shop = GameObject.Find("MysteryShop").GetComponent<GameUI_MysteryShop>();
        // The shop list fills over frames: one item first, then two after one more frame.
        Assert.True(TestWorld.RunUntil(() => shop.itemList.Count == 1));
        TestWorld.Run(PlayerLoop.frameTime);
        Assert.Equal(2, shop.itemList.Count);
        // BuyBt8 existing means all eight slots have been built.
        Assert.True(TestWorld.RunUntil(() => GameObject.Find("BuyBt8") != null));
        GameUI_Ctrl_MysteryItem first = shop.itemList[0];
        Assert.Equal("Flame Cub(Shadow) 50 PetIcon/pet_10001", first.nameLabel.text + " " + first.priceLabel.text + " " + first.icon.mainTexture.name);

        // slots hold rows 1, 2, 3, 1, 2, ...: 50 crystal, 99 gems, 1000 gold
        Action<int> buy = i => TestWorld.Tap("MysteryShop ClickBuy BuyBt" + (i + 1));
        buy(0);
        Assert.True(TestWorld.RunUntil(() => first.itemCount.text == "0"));
        // 60 crystal minus the 50 price leaves 10, the slot's count drops to 0, and ten Flame Cub
        // are delivered.
        Assert.Equal("10", shop.crystalCount.text);
        Assert.Equal("Flame Cub x10", shop.transform.Find("Drops").GetComponent<UILabel>().text);
        buy(0);
        Assert.Equal("Sold out.", Confirm);
        // Slot 4 holds row 1 again (50 crystal) with only 10 left. Slot 2 needs 99 gems against
        // 50, and slot 3 needs 1000 gold against 500.
        buy(3);
        Assert.Equal("Not enough crystal.", Confirm);
        buy(1);
        Assert.Equal("Not enough gems.", Confirm);
        buy(2);
        Assert.Equal("Not enough gold.", Confirm);

        // an 80% discount: 99 gems become 79
        w.Player.mysteryDiscount = 80;
        w.Player.gem = 100;
        // The shop is entered again from the server, and buying waits until CanMystery is true.
        ServerActivities.Instance.EnterMystery();
        Assert.True(TestWorld.RunUntil(() => GameActivities.Instance.CanMystery));
        buy(4);
        // Slot 5 holds row 2: 99 at 80% is 79.2, shown as 79, and 100 − 79 leaves 21 gems. The
        // stored price stays 99.
        Assert.True(TestWorld.RunUntil(() => shop.itemList[4].itemCount.text == "0"));
        Assert.Equal(21, w.Player.gem);
        Assert.Contains(ClientMysteryShop.Instance.dic.Values, c => c.price == 99);
    }

    [Fact]
    public void MysteryShop_RefreshesAndCountsDown()
    {
        // One token and 41 gems set up the chain: free refresh, token, 20 gems, 20 gems, then
        // refusal.
        EnterCity(p => { p.refTokens = 1; p.gem = 41; });
        GameUI_MysteryShop shop = GameObject.Find("MysteryShop").GetComponent<GameUI_MysteryShop>();
        Assert.True(TestWorld.RunUntil(() => shop.itemList.Count == 8));
        Assert.Equal("1", shop.refObjCount.text);
        // free at CD 0, and the countdown starts again
        TestWorld.Tap("MysteryShop ClickRef");
        // A free refresh restarts the countdown at two hours.
        Assert.True(TestWorld.RunUntil(() => shop.refTime.text == "02:00:00"));
        TestWorld.RunUntil(() => !shop.CanRef);
        Assert.Equal("Iron Sword", shop.itemList[0].nameLabel.text);
        // 1.05 s later the countdown shows one second less.
        TestWorld.Run(1.05f);
        Assert.Equal("01:59:59", shop.refTime.text);
        // then a token, then 20 gems while more than 20, then not enough gems
        TestWorld.Tap("MysteryShop ClickRef");
        Assert.True(TestWorld.RunUntil(() => shop.refObjCount.text == "0"));
        TestWorld.Tap("MysteryShop ClickRef");
        // 41 − 20 = 21, then 21 − 20 = 1, and 1 gem is not enough for a third paid refresh.
        Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.gem == 21));
        TestWorld.Tap("MysteryShop ClickRef");
        Assert.True(TestWorld.RunUntil(() => GamePlayer.Instance.data.gem == 1));
        TestWorld.Tap("MysteryShop ClickRef");
        Assert.Equal("Not enough gems.", Confirm);
    }

    [Fact]
    public void CityCamera_TurnsLeftAtTheCityBound()
    {
        Scenes.BuildCityScreens();
        Transform root = GameObject.Find("CityCameraRoot").transform, point = GameObject.Find("CameraPoint").transform;
        GameObject camera = GameObject.Find("CityCamera");
        // A Tree collider comes first. If it turned the camera too, two 90-degree turns would end
        // at 180 rather than 270.
        camera.SendMessage("OnTriggerEnter", new GameObject("Tree").AddComponent<Collider>());
        TestWorld.Tap("CityCamera OnTriggerEnter CityBound");
        // Mid-turn at 0.25 s the yaw lies strictly between 271 and 359. By 0.6 s it has settled at
        // 270, which is 0 turned left by 90 and wrapped from −90.
        TestWorld.Run(0.25f);
        Assert.InRange(root.localRotation.eulerAngles.y, 271f, 359f);
        TestWorld.Run(0.35f);
        Assert.Equal(270f, root.localRotation.eulerAngles.y, 2);
        // After the first turn the point sits one unit to the left (−x), and its parent's yaw
        // reads 90.
        Assert.Equal(new Vector3(-1, 0, 0), point.localPosition);
        Assert.Equal(90f, point.parent.localRotation.eulerAngles.y, 2);

        // The engine's turns end a little below a whole degree: each hit still turns by 90, and the
        // point keeps the facing (forward too when the yaw is just below 360).
        foreach (Vector3 facing in new[] { new Vector3(0, 0, -1), new Vector3(1, 0, 0), new Vector3(0, 0, 1),
            new Vector3(-1, 0, 0), new Vector3(0, 0, -1), new Vector3(1, 0, 0) })
        {
            // Yaw 270 becomes 269.999 before this hit. The expected facings then cycle −z, +x, +z,
            // −x every 90 degrees.
            root.localRotation = Quaternion.Euler(0, root.localRotation.eulerAngles.y - 0.001f, 0);
            TestWorld.Tap("CityCamera OnTriggerEnter CityBound");
            TestWorld.Run(0.6f);
            Assert.Equal(facing, point.localPosition);
        }
        // −0.001 normalises to 359.999. RotateOnComplete is then called directly and must still
        // set the point forward to +z.
        root.localRotation = Quaternion.Euler(0, -0.001f, 0);
        camera.SendMessage("RotateOnComplete", 0);
        Assert.Equal(new Vector3(0, 0, 1), point.localPosition);
    }

    [Fact]
    public void LoadingSpinner_ShowsEachFrameInTurn()
    {
        Scenes.BuildCityScreens();
        UISprite sprite = GameObject.Find("LoadingSprite").GetComponent<UISprite>();
        string seen = "";
        for (int i = 0; i < 9; i++)
        {
            // Each step waits up to 1 s for a sprite name different from the last one seen.
            TestWorld.RunUntil(() => sprite.spriteName != null && !seen.EndsWith("," + sprite.spriteName), 1f);
            seen += "," + sprite.spriteName;
        }
        // Starting after 1, the spinner shows 2 to 8, wraps to 1 and goes on to 2, nine changes in
        // all.
        Assert.Equal(",2,3,4,5,6,7,8,1,2", seen);
    }

    [Fact]
    public void ObjectPool_PoolsFiveOfEachAndCopiesWhenEmpty()
    {
        Scenes.BuildCityScreens();
        Transform poolRoot = GameObject.Find("PoolRoot").transform;
        // Nothing is pooled at 0.45 s, but by 0.7 s ten objects are pooled, five for each of two
        // kinds.
        TestWorld.Run(0.45f);
        Assert.Empty(poolRoot);
        TestWorld.Run(0.25f);
        Assert.Equal(10, poolRoot.Cast<Transform>().Count());
        // The first five Npc requests hand out pooled, still-inactive objects. The sixth, with no
        // pooled Npc left, gets an active copy, and the pool is down to the other five.
        for (int i = 0; i < 5; i++)
            Assert.False(ObjectPool.instance.GetObj("Npc").activeSelf);
        Assert.True(ObjectPool.instance.GetObj("Npc").activeSelf);
        Assert.Equal(5, poolRoot.Cast<Transform>().Count());
        // A name the pool never loaded gives null.
        Assert.Null(ObjectPool.instance.GetObj("Boss"));
    }
}
