/*
 * Assembles the City scene in code, attaching components to new objects and filling their fields
 * by hand. BuildCityScreens builds the fixed screens, then loops over battle "ba10001"'s stage ids
 * from ClientBattleData and gives each id to BuildStagePanel. After that it builds the mystery
 * shop, the camera rig, the loading spinner and the pool. The stage loop reads battle config, so
 * ClientBattleData must have loaded its table before this runs.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds the City scene's screens: a stage panel for each stage of the first
    /// chapter (named by the panel itself, e.g. "1-89"), the battle entry, the milk quick-buy, the
    /// mystery shop, the city camera, the loading spinner and the object pool.
    /// </summary>
    public static void BuildCityScreens()
    {
        Add<GameUI_GameBattle>("GameBattle");
        GameUI_Con_Other_FastBuy fastBuy = Add<GameUI_Con_Other_FastBuy>("FastBuy");
        fastBuy.root = Obj("FastBuyPanel", fastBuy.gameObject, false);
        // The price label sits under the panel root, not the FastBuy object, so it shows and hides
        // with that panel.
        fastBuy.priceLabel = Add<UILabel>("FastBuyPrice", fastBuy.root);

        GameObject stages = Obj("Stages");
        // Keys are the stage ids of "ba10001". If that battle is missing from the table, the
        // indexer throws KeyNotFoundException and nothing after this point is built.
        foreach (string fieldId in ClientBattleData.Instance.dic["ba10001"].Keys)
        {
            BuildStagePanel(fieldId, stages).Init("ba10001", fieldId, false);
        }
        BuildMysteryShop();

        Transform cameraRoot = Obj("CityCameraRoot").transform;
        CityCameraRotate rotate = Add<CityCameraRotate>("CityCamera", cameraRoot.gameObject);
        rotate.rotateTarget = cameraRoot;
        rotate.point = Obj("CameraPoint", Obj("CameraPointParent"));
        Add<Collider>("CityBound").tag = "City";

        LoadingAnimation loading = Add<LoadingAnimation>("Loading");
        loading.sprite = Add<UISprite>("LoadingSprite", loading.gameObject);
        loading.maxIndex = 8;
        loading.playTime = 0.1f;

        GameObject poolRoot = Obj("PoolRoot");
        // Tags are set on the loaded prefabs before the pool gets them. pool.prefabs keeps the
        // order npc, coin, so index 0 is the NPC and index 1 the coin.
        GameObject npc = Resources.Load<GameObject>("Prefabs/Npc");
        npc.tag = "Npc";
        GameObject coin = Resources.Load<GameObject>("Prefabs/Coin");
        coin.tag = "Coin";
        ObjectPool pool = poolRoot.AddComponent<ObjectPool>();
        pool.prefabs = new GameObject[] { npc, coin };
        pool.initTransform = poolRoot.transform;
    }

    /// <summary>
    /// Builds one stage panel whose children all start with the field id, e.g. "1-89_Drop0", so
    /// panels of many stages under one parent keep distinct names. The four drop slots fill three
    /// parallel arrays, so array_DropPetBG[i], array_Drops[i] and iconCtrl[i] all belong to slot i.
    /// </summary>
    static GameUI_GuanQiaChildCtrl BuildStagePanel(string f, GameObject parent)
    {
        GameUI_GuanQiaChildCtrl p = Add<GameUI_GuanQiaChildCtrl>(f, parent);
        GameObject g = p.gameObject;
        p.array_Drops = new UITexture[4];
        p.array_DropPetBG = new UITexture[4];
        p.iconCtrl = new GameUI_Ctrl_Icon[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Obj(f + "_Drop" + i, g);
            p.array_DropPetBG[i] = Add<UITexture>(f + "_DropBG" + i, slot);
            p.array_Drops[i] = Add<UITexture>(f + "_DropIcon" + i, slot);
            p.iconCtrl[i] = Add<GameUI_Ctrl_Icon>(f + "_DropTap" + i, slot);
        }
        p.Btn_Fight = Obj(f + "_Fight", g);
        p.Btn_QuickFight = Obj(f + "_QuickFight", g);
        p.Btn_QuickFightUseGems = Obj(f + "_QuickFightUseGems", g);
        // Both count labels are children of their buttons, so they show and hide with them.
        p.label_QuickFightCount = Add<UILabel>(f + "_QuickFightCount", p.Btn_QuickFight);
        p.label_QuickFIghtUseGemsCount = Add<UILabel>(f + "_QuickFightUseGemsCount", p.Btn_QuickFightUseGems);
        p.Label_GemsFightCount = Add<UILabel>(f + "_GemsFightCount", g);
        p.Label_FieldID = Add<UILabel>(f + "_FieldID", g);
        p.Lable_GuanQiaName = Add<UILabel>(f + "_Name", g);
        p.Label_GetExp_value = Add<UILabel>(f + "_Exp", g);
        p.Label_CanFightCount = Add<UILabel>(f + "_CanFightCount", g);
        p.label_NotDrop = Add<UILabel>(f + "_NotDrop", g);
        p.Front_New = Add<UISprite>(f + "_FrontNew", g);
        p.Front_No = Add<UISprite>(f + "_FrontNo", g);
        p.BG_New = Obj(f + "_BGNew", g);
        p.BG_Clear = Obj(f + "_BGClear", g);
        p.root_tp = g.AddComponent<TweenPosition>();
        p.EnterTs = g.AddComponent<TweenScale>();
        p.dragObject = parent.GetComponent<UIDraggablePanel>() ?? parent.AddComponent<UIDraggablePanel>();
        p.Stars = new BattleStarCtrl[3];
        for (int i = 0; i < 3; i++)
        {
            // Each of the three stars, indexed 0 to 2, gets its own OK and No children under the
            // star object.
            p.Stars[i] = Add<BattleStarCtrl>(f + "_Star" + i, g);
            p.Stars[i].StarOK = Obj(f + "_StarOK" + i, p.Stars[i].gameObject);
            p.Stars[i].StarNo = Obj(f + "_StarNo" + i, p.Stars[i].gameObject);
        }
        return p;
    }

    /// <summary>
    /// The mystery shop: its labels and an item template (icon, name, price, count, buy button) that it
    /// copies eight times into the table. A buy is `ClickBuy` with the slot's button, BuyBt1 ... BuyBt8.
    /// </summary>
    static void BuildMysteryShop()
    {
        // The shop is created with the false flag and is only switched on by SetActive(true) after
        // its labels, table and template are attached.
        GameObject g = Obj("MysteryShop", null, false);
        GameUI_MysteryShop shop = g.AddComponent<GameUI_MysteryShop>();
        shop.crystalCount = Add<UILabel>("MysteryCrystal", g);
        shop.refTime = Add<UILabel>("MysteryRefTime", g);
        shop.refObjCount = Add<UILabel>("MysteryRefCount", g);
        shop.itemTable = Add<UITable>("MysteryTable", g, false);
        // The template is created with the false flag and stays that way; shop.baseItem points at
        // it.
        GameUI_Ctrl_MysteryItem item = Add<GameUI_Ctrl_MysteryItem>("MysteryItem", g, false);
        item.icon = Add<UITexture>("ItemIcon", item.gameObject);
        item.nameLabel = Add<UILabel>("ItemName", item.gameObject);
        item.priceLabel = Add<UILabel>("ItemPrice", item.gameObject);
        item.itemCount = Add<UILabel>("ItemCount", item.gameObject);
        Add<MysteryBuyButton>("BuyBt", item.gameObject);
        shop.baseItem = item.gameObject;
        g.SetActive(true);
    }
}
