/*
 * Drives the City's asset downloader and the level-up reward inside a fresh TestWorld and asserts
 * on what they leave behind: scene names handed to PlayerLoop.sceneLoader, models in
 * ModxIO.Ins.models, the first lightmap, the confirm dialog and the reward button. Work is started
 * through DownloadAssetAndScene.ins or ServerLevelUp.Instance, then simulated time is advanced
 * with TestWorld.Run or RunUntil. Every RunUntil result is wrapped in Assert.True, so a condition
 * that is never reached fails the test. Static settings such as BundleObj.timeOutSeconds are put
 * back in a finally block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The City's asset download (pets, battlefields, the time-out retry) and the level-15 reward button.
/// </summary>
public class AssetsTests
{
    static BundleData Pet(string name)
    {
        return new BundleData { type = BundleType.Pet, modName = name };
    }

    // The City's downloader; the levels it goes on with are collected instead of built.
    static List<string> BuildCity()
    {
        List<string> levels = new List<string>();
        PlayerLoop.sceneLoader = levels.Add;
        Scenes.BuildCityAssets();
        // This is set after the City is built, and it is the one level name every finished
        // download in these tests is expected to hand to the loader.
        GameUI_CallBack.Instance.waitLevel = "Fight";
        return levels;
    }

    [Fact]
    public void StartLoadKeepsEveryModelSetsTheLightmapAndGoesOnOnce()
    {
        using (new TestWorld())
        {
            List<string> levels = BuildCity();
            // An empty bundle list still goes on to the level: after 0.05 s the list holds "Fight"
            // exactly once.
            DownloadAssetAndScene.ins.StartLoad(new List<BundleData>());
            TestWorld.Run(0.05f);
            Assert.Equal(new[] { "Fight" }, levels);

            // A fresh list and a rebuilt City, so the count below sees only this round.
            levels = BuildCity();
            DownloadAssetAndScene.ins.StartLoad(new List<BundleData> { Pet("pet_a"), Pet("pet_b"),
                new BundleData { type = BundleType.BattleField, modName = "field_1" } });
            // A second StartLoad arrives while the first is running and asks for a pet already
            // requested. The assertions still expect a single "Fight" and all three models from
            // the first call.
            DownloadAssetAndScene.ins.StartLoad(new List<BundleData> { Pet("pet_a") });
            Assert.True(DownloadAssetAndScene.ins.Beloading());
            Assert.True(TestWorld.RunUntil(() => levels.Count > 0));
            // Half a second more after the first hand-off; a second hand-off in that time would
            // make the list longer than one entry.
            TestWorld.Run(0.5f);
            Assert.Equal(new[] { "Fight" }, levels);
            // Each model is named by its bundle type's folder plus modName, and the battlefield's
            // lightmap is LightMap/ plus the same modName.
            Assert.Equal("Pet/pet_a", ModxIO.Ins.models["pet_a"].name);
            Assert.Equal("Pet/pet_b", ModxIO.Ins.models["pet_b"].name);
            Assert.Equal("BattleField/field_1", ModxIO.Ins.models["field_1"].name);
            Assert.Equal("LightMap/field_1", LightmapSettings.lightmaps[0].lightmapFar.name);

            // the same battlefield again after another one: downloaded again, its lightmap back
            foreach (string field in new[] { "field_2", "field_1" })
            {
                // Each load must be running straight after StartLoad and must end before the next
                // one begins.
                DownloadAssetAndScene.ins.StartLoad(new List<BundleData> { new BundleData { type = BundleType.BattleField, modName = field } });
                Assert.True(DownloadAssetAndScene.ins.Beloading());
                Assert.True(TestWorld.RunUntil(() => !DownloadAssetAndScene.ins.Beloading()));
            }
            Assert.Equal("LightMap/field_1", LightmapSettings.lightmaps[0].lightmapFar.name);
            // No errors may be recorded in PlayerLoop.errors across all the loads above.
            Assert.Empty(PlayerLoop.errors);
        }
    }

    [Fact]
    public void LoadOnePetHandsTheModelToListeners()
    {
        using (new TestWorld())
        {
            Scenes.BuildCityAssets();
            GameObject model = null;
            string name = null;
            // LoadOnePet reports through loadOnePetOKCallBack with the model and the pet's
            // modName. The model must carry an Animation component, and a single-pet load leaves
            // Beloading false.
            DownloadAssetAndScene.ins.loadOnePetOKCallBack += (obj, n) => { model = obj; name = n; };
            DownloadAssetAndScene.ins.LoadOnePet(Pet("pet_c"));
            Assert.True(TestWorld.RunUntil(() => model != null));
            Assert.Equal("pet_c", name);
            Assert.NotNull(model.GetComponent<Animation>());
            Assert.False(DownloadAssetAndScene.ins.Beloading());
        }
    }

    [Fact]
    public void SlowBundlesAskToRetryAndOkLoadsEveryPendingOne()
    {
        using (TestWorld w = new TestWorld())
        {
            // With a 2 s time-out against the server's 5000 ms delay, both slow pets time out
            // while pet_quick arrives.
            BundleObj.timeOutSeconds = 2f;
            // the server's slow answers sleep on pool threads; the others need threads of their own
            System.Threading.ThreadPool.SetMinThreads(8, 8);
            try
            {
                w.server.bundleDelayMs["pet_slow1"] = 5000;
                w.server.bundleDelayMs["pet_slow2"] = 5000;
                List<string> levels = BuildCity();
                DownloadAssetAndScene.ins.StartLoad(new List<BundleData> { Pet("pet_slow1"), Pet("pet_slow2"), Pet("pet_quick") });
                TestWorld.Run(0.1f);
                // After 0.1 s the loading indicator is showing.
                Assert.True(GameUI_CallBack.Instance.loading.activeSelf);

                // The time-out opens the confirm dialog with the LANG_121 text and stops loading.
                // The indicator hides, pet_quick is kept and no level is handed on yet.
                Assert.True(TestWorld.RunUntil(() => GameUI_Confirm.Ins.root.activeSelf));
                Assert.Equal(ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_121), GameUI_Confirm.Ins.label.text);
                Assert.False(DownloadAssetAndScene.ins.Beloading());
                TestWorld.Run(0.1f);
                Assert.False(GameUI_CallBack.Instance.loading.activeSelf);
                Assert.True(ModxIO.Ins.models.ContainsKey("pet_quick"));
                Assert.Empty(levels);

                // Confirming retries the pending bundles: loading restarts, both slow pets arrive,
                // "Fight" follows and the dialog closes.
                TestWorld.Tap("ConfirmUI ClickConfirm");
                Assert.True(DownloadAssetAndScene.ins.Beloading());
                Assert.True(TestWorld.RunUntil(() => levels.Count > 0));
                Assert.Equal(new[] { "Fight" }, levels);
                Assert.True(ModxIO.Ins.models.ContainsKey("pet_slow1"));
                Assert.True(ModxIO.Ins.models.ContainsKey("pet_slow2"));
                Assert.False(GameUI_Confirm.Ins.root.activeSelf);

                // a slow battlefield alone asks too
                w.server.bundleDelayMs["field_slow"] = 5000;
                // waitLevel is set again before the next load. Because levels still holds the
                // first "Fight", the wait is for a count of 2.
                GameUI_CallBack.Instance.waitLevel = "Fight";
                DownloadAssetAndScene.ins.StartLoad(new List<BundleData> { new BundleData { type = BundleType.BattleField, modName = "field_slow" } });
                Assert.True(TestWorld.RunUntil(() => GameUI_Confirm.Ins.root.activeSelf));
                TestWorld.Tap("ConfirmUI ClickConfirm");
                Assert.True(TestWorld.RunUntil(() => levels.Count == 2));
            }
            finally
            {
                // timeOutSeconds is static, so it is put back to 10 whether or not the asserts
                // above passed.
                BundleObj.timeOutSeconds = 10f;
            }
        }
    }

    [Fact]
    public void Level15RewardHidesTheButtonOnlyOnceClaimed()
    {
        using (TestWorld w = new TestWorld())
        {
            // Reward rows for levels 10, 15 and 20; the button under test is the one the City
            // builds as LevelUpRewardBt.
            GameLevelUp.Instance.datas = new List<GameLevelUpCtrl> {
                new GameLevelUpCtrl { level = 10 }, new GameLevelUpCtrl { level = 15 }, new GameLevelUpCtrl { level = 20 } };
            Scenes.BuildCityAssets();
            GameObject bt = GameObject.Find("LevelUpRewardBt");
            List<int> claimed = new List<int>();
            List<GameDropCtrl> drops = null;
            ServerLevelUp.Instance.serverGetLevelUpPricesOKCallBack += (level, d) => { claimed.Add(level); drops = d; };

            // another level: it stays
            w.server.players[InitData.Instance.deviceId] = new PlayerState { playerLevel = 15 };
            // Claiming level 10 while the player is level 15 must leave the button visible and
            // report 10 through the callback.
            ServerLevelUp.Instance.GetLevelUpPrices(10);
            Assert.True(TestWorld.RunUntil(() => claimed.Count == 1));
            Assert.True(bt.activeSelf);
            Assert.Equal(new[] { 10 }, claimed);

            // claimed later, in a City loaded again: the new button hides on the reply, the old one is gone
            PlayerLoop.sceneLoader = level => Scenes.BuildCityAssets();
            Application.LoadLevel("City");
            TestWorld.Run(0.1f);
            bt = GameObject.Find("LevelUpRewardBt");
            ServerLevelUp.Instance.GetLevelUpPrices(15);
            Assert.True(TestWorld.RunUntil(() => !bt.activeSelf));
            // The level-15 claim delivers pe10001 as its first drop, and GetCtrl(15).haveGot is
            // set.
            Assert.Equal("pe10001", drops[0].dropId);
            Assert.Equal(new[] { 10, 15 }, claimed);
            Assert.True(GameLevelUp.Instance.GetCtrl(15).haveGot);
            Assert.Empty(PlayerLoop.errors);

            // claimed before Start: the City's new button hides at Start
            Application.LoadLevel("City");
            TestWorld.Run(0.1f);
            // The City is built again with level 15 already claimed, and after 0.1 s no
            // LevelUpRewardBt can be found.
            Assert.Null(GameObject.Find("LevelUpRewardBt"));
        }
    }
}
