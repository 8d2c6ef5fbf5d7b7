/*
 * Drives one stage entry in a stage list. Init reads the stage's name, exp, attempt counts, stars
 * and possible drops from data singletons and fills the labels and icon slots. DisplayGBSprite
 * then picks the background, the marker and which fight buttons show. When attempts run out, the
 * fight buttons start a purchase flow: confirm dialog and server reply are chained through event
 * subscriptions, each handler removes itself, and inBtnType records whether a completed purchase
 * should go straight on to quick fight. BattleStarCtrl switches one star between its lit and unlit
 * objects.
 */
using UnityEngine;

public class GameUI_GuanQiaChildCtrl : MonoBehaviour
{
    public UITexture[] array_Drops;
    public UITexture[] array_DropPetBG;
    public GameUI_Ctrl_Icon[] iconCtrl;
    public GameObject Btn_QuickFight, Btn_QuickFightUseGems, Btn_Fight;
    public UILabel Label_GemsFightCount;
    public UILabel Label_FieldID;
    public UILabel Lable_GuanQiaName;
    public UILabel Label_GetExp_value;
    public UILabel Label_CanFightCount;
    public UILabel label_NotDrop;
    public UILabel label_QuickFightCount;
    public UILabel label_QuickFIghtUseGemsCount;
    public UISprite Front_New;
    public UISprite Front_No;
    public TweenPosition root_tp;
    public GameObject BG_Clear, BG_New;
    public UIDraggablePanel dragObject;
    public TweenScale EnterTs;
    public BattleStarCtrl[] Stars;

    string BattleID = string.Empty;
    string FieldId = string.Empty;
    bool isNew = true;

    int MaxCount;
    int NowCount;
    int StarCount;
    int canCount;
    int canQuickFightCount;
    /// <summary>
    /// The static slot starts at -1.
    /// </summary>
    public static int curOpenIndex = -1;

    public string FieldID
    {
        get
        {
            return FieldId;
        }
    }

    void OnDestroy()
    {
        // array_DropPetBG is indexed with array_Drops' count, so it must be at least as long.
        for (int i = 0; i < array_Drops.Length; i++)
        {
            array_Drops[i] = null;
            array_DropPetBG[i] = null;
        }
        for (int i = 0; i < iconCtrl.Length; i++)
        {
            iconCtrl[i] = null;
        }
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i] = null;
        }
        dragObject = null;
        Front_New = null;
        Front_No = null;
    }

    /// <summary>
    /// Recomputes attempts after a purchase. For example, max 10 and used 3 gives 7 left, the label
    /// "7/10" and a quick-fight count of 5. The counts never go below zero.
    /// </summary>
    public void RefreshCount()
    {
        MaxCount = GameBattles.Instance.GetMaxCount(BattleID, FieldId);
        NowCount = GameBattles.Instance.GetNowCount(BattleID, FieldId);
        canCount = MaxCount - NowCount;
        if (canCount <= 0)
        {
            canCount = 0;
        }
        canQuickFightCount = canCount;
        if (canQuickFightCount > 5)
        {
            canQuickFightCount = 5;
        }
        Label_CanFightCount.text = canCount.ToString() + "/" + MaxCount.ToString();
        label_QuickFightCount.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_65) + "X" + canQuickFightCount;

        int vipLevel = GamePlayer.Instance.data.vipLevel;
        // With attempts used up, only the gem quick-fight button can show; otherwise only the
        // plain one can. Either shows for any VIP level above 0, or for VIP 0 with at least 3
        // stars.
        if (NowCount >= MaxCount)
        {
            Btn_QuickFight.SetActive(false);
            if (vipLevel == 0 && StarCount >= 3)
            {
                Btn_QuickFightUseGems.SetActive(true);
            }
            else if (vipLevel > 0)
            {
                Btn_QuickFightUseGems.SetActive(true);
            }
            else
            {
                Btn_QuickFightUseGems.SetActive(false);
            }
        }
        else
        {
            Btn_QuickFightUseGems.SetActive(false);
            if (vipLevel == 0 && StarCount >= 3)
            {
                Btn_QuickFight.SetActive(true);
            }
            else if (vipLevel > 0)
            {
                Btn_QuickFight.SetActive(true);
            }
            else
            {
                Btn_QuickFight.SetActive(false);
            }
        }
    }

    public void Init(string battleId, string fieldId, bool isClear)
    {
        BattleID = battleId;
        FieldId = fieldId;

        ClientFieldCtrl fieldCtrl = ClientBattleData.Instance.GetClientFieldCtrl(battleId, fieldId);
        Lable_GuanQiaName.text = fieldCtrl.fieldName;
        Label_GetExp_value.text = fieldCtrl.exp.ToString();

        // Drops the first two characters of the battle id and subtracts 10000, so digits 10003
        // give battle 3. The second '_' part of the field id becomes the number after the dash.
        int battleNumber = int.Parse(battleId.Substring(2)) - 10000;
        string[] field = fieldId.Split('_');
        string fieldNumber = field[1];
        Label_FieldID.text = battleNumber.ToString() + "-" + fieldNumber;

        MaxCount = GameBattles.Instance.GetMaxCount(battleId, fieldId);
        NowCount = GameBattles.Instance.GetNowCount(battleId, fieldId);
        canCount = MaxCount - NowCount;
        if (canCount <= 0)
        {
            canCount = 0;
        }
        canQuickFightCount = canCount;
        if (canQuickFightCount > 5)
        {
            canQuickFightCount = 5;
        }
        Label_CanFightCount.text = canCount.ToString() + "/" + MaxCount.ToString();
        label_QuickFightCount.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_65) + "X" + canQuickFightCount.ToString();
        // The gem quick-fight label always shows a fixed count of 5.
        label_QuickFIghtUseGemsCount.text = ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_65) + "X" + 5;

        isNew = !isClear;
        StarCount = GameBattles.Instance.GetStar(battleId, fieldId);
        // A stage counts as new only if it is not cleared and has no stars. Any earned star makes
        // it cleared.
        if (isNew && StarCount != 0)
        {
            isNew = false;
        }
        for (int i = 0; i < Stars.Length; i++)
        {
            // Star i lights when StarCount > i, so 2 stars light the first two.
            Stars[i].SetStar(StarCount > i);
        }
        // Every slot is hidden first, so slots left over from an earlier Init stay hidden.
        // iconCtrl must be at least as long as array_DropPetBG.
        for (int i = 0; i < array_DropPetBG.Length; i++)
        {
            array_DropPetBG[i].gameObject.SetActive(false);
            iconCtrl[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < array_Drops.Length; i++)
        {
            array_Drops[i].gameObject.SetActive(false);
        }
        // dropSlot only advances for entries that are not empty, so drops pack into the leading
        // slots. There must be no more of them than there are slots.
        int dropSlot = 0;
        if (fieldCtrl.mayDrop.Length == 0)
        {
            label_NotDrop.gameObject.SetActive(true);
        }
        else
        {
            label_NotDrop.gameObject.SetActive(false);
            foreach (string item in fieldCtrl.mayDrop)
            {
                if(item.Equals(string.Empty))
                    continue;
                // The first two characters pick the data table: pe, sk, eq or it.
                string subStr = item.Substring(0, 2);
                if (subStr.Equals("pe"))
                {
                    ClientCardCtrl clientCard = ClientCardData.Instance.GetClientCardCtrl(item);
                    Texture icon = HxSingleton<HxIO>.Ins.LoadPetIcon(clientCard.icon);
                    array_Drops[dropSlot].mainTexture = icon;
                    array_DropPetBG[dropSlot].mainTexture = HxSingleton<HxIO>.Ins.LoadPetIcon("Q_Lv" + clientCard.quality);
                    array_DropPetBG[dropSlot].gameObject.SetActive(true);
                    // Card backgrounds sit at z 1 and size 78, while skill backgrounds sit at z -1
                    // and size 85. Equipment and items set the icon's own size to 75 and get no
                    // background.
                    array_DropPetBG[dropSlot].transform.localScale = new Vector3(78, 78, 1);
                    array_DropPetBG[dropSlot].transform.localPosition = new Vector3(0, 0, 1);

                    iconCtrl[dropSlot].gameObject.SetActive(true);
                    iconCtrl[dropSlot].Init(item, DropType.CARD);
                }
                else if (subStr.Equals("sk"))
                {
                    Texture icon = HxSingleton<HxIO>.Ins.LoadSkill(ClientSkillData.Instance.GetClientSkillCtrl(item).icon);
                    array_Drops[dropSlot].mainTexture = icon;
                    array_DropPetBG[dropSlot].mainTexture = HxSingleton<HxIO>.Ins.LoadSkill("Q_" + ClientSkillData.Instance.GetClientSkillCtrl(item).quality);
                    array_DropPetBG[dropSlot].gameObject.SetActive(true);
                    array_DropPetBG[dropSlot].transform.localScale = new Vector3(85, 85, 1);
                    array_DropPetBG[dropSlot].transform.localPosition = new Vector3(0, 0, -1);

                    iconCtrl[dropSlot].gameObject.SetActive(true);
                    iconCtrl[dropSlot].Init(item, DropType.SKILL);
                }
                else if (subStr.Equals("eq"))
                {
                    Texture icon = HxSingleton<HxIO>.Ins.LoadEquip(ClientEquipment.Instance.GetEquipCtrl(item).icon);
                    array_Drops[dropSlot].mainTexture = icon;
                    array_Drops[dropSlot].transform.localScale = new Vector3(75, 75, 1);
                    iconCtrl[dropSlot].gameObject.SetActive(true);
                    iconCtrl[dropSlot].Init(item, DropType.EQUIP);
                }
                else if (subStr.Equals("it"))
                {
                    Texture icon = HxSingleton<HxIO>.Ins.LoadItem(ClientItemData.Instance.GetClientItemCtrl(item).icon);
                    array_Drops[dropSlot].mainTexture = icon;
                    array_Drops[dropSlot].transform.localScale = new Vector3(75, 75, 1);
                    iconCtrl[dropSlot].gameObject.SetActive(true);
                    iconCtrl[dropSlot].Init(item, DropType.ITEM);
                }
                else
                {
                    // An unknown prefix is still counted: the slot below is shown, and the next
                    // drop moves on.
                    Debug.LogError(item + "icon is not in Client!!!");
                }
                array_Drops[dropSlot].gameObject.SetActive(true);
                dropSlot++;
            }
        }
        DisplayGBSprite();
    }

    public void DisplayGBSprite()
    {
        // Everything is hidden first, so only the branch below decides what is visible.
        Btn_Fight.SetActive(false);
        Btn_QuickFight.SetActive(false);
        Btn_QuickFightUseGems.SetActive(false);
        BG_New.SetActive(false);
        BG_Clear.SetActive(false);
        if (isNew)
        {
            BG_New.SetActive(true);
            Front_New.gameObject.SetActive(true);
            Front_No.gameObject.SetActive(false);
            // New stages show only the fight button.
            Btn_Fight.name += "_New";
            Btn_Fight.SetActive(true);
        }
        else
        {
            BG_Clear.SetActive(true);
            Front_New.gameObject.SetActive(false);
            Front_No.gameObject.SetActive(true);
            Btn_Fight.SetActive(true);
            int vipLevel = GamePlayer.Instance.data.vipLevel;
            // Uses the same button rule as RefreshCount, applied only to cleared stages.
            if (NowCount >= MaxCount)
            {
                Btn_QuickFight.SetActive(false);
                if (vipLevel == 0 && StarCount >= 3)
                {
                    Btn_QuickFightUseGems.SetActive(true);
                }
                else if (vipLevel > 0)
                {
                    Btn_QuickFightUseGems.SetActive(true);
                }
                else
                {
                    Btn_QuickFightUseGems.SetActive(false);
                }
            }
            else
            {
                Btn_QuickFightUseGems.SetActive(false);
                if (vipLevel == 0 && StarCount >= 3)
                {
                    Btn_QuickFight.SetActive(true);
                }
                else if (vipLevel > 0)
                {
                    Btn_QuickFight.SetActive(true);
                }
                else
                {
                    Btn_QuickFight.SetActive(false);
                }
            }
        }
        int fieldId = int.Parse(FieldId.Split('_')[1]);
        fieldId -= 90;
        string slotName = fieldId.ToString();
        // An int plus a string concatenates. For example, field part 95 gives 5, so the name is
        // "05" when new and "15" when cleared.
        gameObject.name = (isNew ? 0 : 1) + slotName;
        gameObject.SetActive(true);
    }

    int GetResetBattleGems()
    {
        int buyCount = ServerBattle.Instance.GetBattleBuyCount(BattleID, FieldId);
        int battlePrice = ClientBattleData.Instance.GetClientFieldCtrl(BattleID, FieldId).price;
        // The price grows by 5 units for each earlier purchase: with price 2, no earlier buys cost
        // 30 gems and two earlier buys cost 50.
        return (buyCount * 5 + 15) * battlePrice;
    }

    /// <summary>
    /// 判断是否用完关卡次数，弹出确认对话框
    /// </summary>
    void ConfirmBuyCount()
    {
        int totalCount = ClientVipData.Instance.GetBuyEnterBattleCount(GamePlayer.Instance.data.vipLevel);
        // totalCount is how many purchases the current VIP level allows for this stage.
        if (ServerBattle.Instance.GetBattleBuyCount(BattleID, FieldId) >= totalCount)
        {
            int overVipLevel = 0;
            // Starts at the current level, whose allowance equals totalCount, so the first match
            // is a higher level. A result of 0 means no level up to 10 allows more.
            for (int i = GamePlayer.Instance.data.vipLevel; i <= 10; i++)
            {
                if (ClientVipData.Instance.GetBuyEnterBattleCount(i) > totalCount)
                {
                    overVipLevel = i;
                    break;
                }
            }
            if (overVipLevel > 0)
            {
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_103) + overVipLevel.ToString() + ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_104) + GetResetBattleGems().ToString() + ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_105));
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            }
            else
            {
                GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW,ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_106));
                GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            }
        }
        else
        {
            int useGems = GetResetBattleGems();
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.ALL, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_107) + useGems.ToString() + ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_108));
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            // Only this branch waits for an answer, so only here are the confirm and cancel
            // handlers attached.
            GameUI_Confirm.Ins.clickConfirmCallBack += ConfirmBuyCountCallBack;
            GameUI_Confirm.Ins.clickCancelCallBack += CancelBuyCountCallBack;
        }
    }

    void CancelBuyCountCallBack()
    {
        // Removes both handlers so the shared dialog does not call this entry on its next use.
        GameUI_Confirm.Ins.clickConfirmCallBack -= ConfirmBuyCountCallBack;
        GameUI_Confirm.Ins.clickCancelCallBack -= CancelBuyCountCallBack;
    }

    public void ConfirmBuyCountCallBack()
    {
        GameUI_Confirm.Ins.clickConfirmCallBack -= ConfirmBuyCountCallBack;
        GameUI_Confirm.Ins.clickCancelCallBack -= CancelBuyCountCallBack;
        // Subscribes before sending the request so the reply is not missed; the handler removes
        // itself on the first reply, and a refused purchase drops it (ServerBattle).
        ServerBattle.Instance.serverBattleBuyCountCallBack += BuyCountCallBack;
        ServerBattle.Instance.BuyBattleFiveCount(FieldId);
    }

    public void BuyCountCallBack(string fieldId)
    {
        ServerBattle.Instance.serverBattleBuyCountCallBack -= BuyCountCallBack;
        // The reply carries a field id, and only a reply for this stage refreshes the counts.
        if (fieldId.Equals(FieldId))
        {
            RefreshCount();
        }
        // When the purchase came from the gem quick-fight button, it goes straight on to the
        // quick-fight confirm.
        if(inBtnType==2)
        {
            ClickQuickFight();
        }
    }

    public void ClickGoFight()
    {
        // Needs at least 1 st. Without it, the quick-buy panel opens for the Milk item.
        if (!JudgeStValue(1))
        {
            OpenStConfirm();
            return;
        }
        if (NowCount >= MaxCount)
        {
            // Records that the plain fight button started this purchase, so a completed purchase
            // does not go on to quick fight.
            inBtnType = 1;
            ConfirmBuyCount();
            return;
        }

        try
        {
            if (GameUI_GameBattle.Ins != null)
            {
                GameUI_GameBattle.Ins.EnterBattle(BattleID, FieldId);
            }
            else
            {
                Debug.Log("it is null");
            }
        }
        catch (UnityException ex)
        {
            Debug.Log("exception:" + ex.Message);
        }
    }
    public void ClickGoFightUseGems() 
    {
    }
    public void ConfirmCallBack()
    {
        // The handler removes itself before entering so that a later confirm does not enter again.
        GameUI_Confirm.Ins.clickConfirmCallBack -= ConfirmCallBack;
        GameUI_GameBattle.Ins.EnterBattle(BattleID, FieldId);
    }

    bool JudgeVipLevel()
    {
        int buyCount = ClientVipData.Instance.GetBuyEnterBattleCount(GamePlayer.Instance.data.vipLevel);
        // Returns false once attempts used past the max reach the VIP allowance: max 10, used 13
        // and allowance 3 gives false.
        if (NowCount - MaxCount >= buyCount)
        {
            return false;
        }
        return true;
    }

    void OpenCountOverConfirm()
    {
        GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_109));
        GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
    }

    void OpenVipCountConfirm()
    {
        GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_110));
        GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
    }

    bool JudgeStValue(int value)
    {
        if (GamePlayer.Instance.data.st >= value)
        {
            return true;
        }
        return false;
    }

    void OpenStConfirm()
    {
        GameUI_Con_Other_FastBuy.type = ItemUseType.Milk;
        GameUI_Con_Other_FastBuy.Ins.InstanceUIObj();
    }

    public void ClickQuickFight()
    {
        int playerLevel = GamePlayer.Instance.data.playerLevel;
        // Players below level 10 only get a message.
        if (playerLevel < 10)
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_111));
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }

        if (canQuickFightCount <= 0)
        {
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_112));
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            return;
        }

        // The confirm text shows the capped count, which is at most 5.
        GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.ALL, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_113) + canQuickFightCount.ToString());
        GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
        GameUI_Confirm.Ins.clickConfirmCallBack += QuickFightConfirmOkCallBack;
        GameUI_Confirm.Ins.clickCancelCallBack += QuickFightCancelCallBack;
    }

    void QuickFightCancelCallBack()
    {
        GameUI_Confirm.Ins.clickConfirmCallBack -= QuickFightConfirmOkCallBack;
        GameUI_Confirm.Ins.clickCancelCallBack -= QuickFightCancelCallBack;
    }

    /// <summary>
    /// 1 means a purchase began from the fight button, 2 from the gem quick-fight button.
    /// BuyCountCallBack reads it after the server replies.
    /// </summary>
    private int inBtnType = 1;
    public void ClickQuickFightUseGems() 
    {
        // Does nothing while attempts remain.
        if (NowCount >= MaxCount)
        {
            ConfirmBuyCount();
            // Setting this after ConfirmBuyCount still comes before the reply, because
            // BuyCountCallBack is attached only once the player confirms.
            inBtnType = 2;
            return;
        }
    }
    public void QuickFightConfirmOkCallBack()
    {
        GameUI_Confirm.Ins.clickConfirmCallBack -= QuickFightConfirmOkCallBack;
        GameUI_Confirm.Ins.clickCancelCallBack -= QuickFightCancelCallBack;

        // Each quick run needs one st, so 5 runs need 5.
        if (!JudgeStValue(canQuickFightCount))
        {
            OpenStConfirm();
            return;
        }
        GameUI_GameBattle.Ins.QuickFight(FieldId, canQuickFightCount, this.gameObject);
    }

}

public class BattleStarCtrl : MonoBehaviour
{
    public GameObject StarOK;
    public GameObject StarNo;

    void OnDestroy()
    {
        StarOK = null;
        StarNo = null;
    }

    /// <summary>
    /// Exactly one of the two objects is left active.
    /// </summary>
    public void SetStar(bool isDisplay)
    {
        if (isDisplay)
        {
            StarOK.SetActive(true);
            StarNo.SetActive(false);
        }
        else
        {
            StarOK.SetActive(false);
            StarNo.SetActive(true);
        }
    }
}
