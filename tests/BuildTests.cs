/*
 * Checks client data records and the confirm dialog. A TestWorld is opened only where config
 * tables or UI singletons are needed; the mall and helper checks build their records directly. The
 * record tests set fields and read computed properties such as Icon, Name, ChipNum and RandowId.
 * The dialog test configures GameUI_Con_Other_Confirm, instantiates the dialog and taps its
 * buttons by name while counting callback calls.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BuildTests
{
    [Fact]
    public void ConfigLoadRegistersAndFillsTheSkillSectionTables()
    {
        using (new TestWorld())
        {
            // The TestWorld's config load must have registered ClientSkillSectionData in
            // InitData's client list and filled both of its tables.
            Assert.Contains(ClientSkillSectionData.Ins, InitData.Instance.clientDataList);
            Assert.Equal(100, ClientSkillSectionData.Ins.allSkillSectionsDic["1"].gold);
            Assert.Equal("it30001", ClientSkillSectionData.Ins.allMaterialDic["fire"].itemId);
        }
    }

    /// <summary>
    /// The same drop ids resolve differently per record type. A STONE drop gives no icon and no
    /// name in the mystery shop, but Stone/stone_40001_1 and "Ruby" in the union shop. A SKILL drop
    /// has no union icon.
    /// </summary>
    [Fact]
    public void ShopRecordsGiveIconAndNameByDropType()
    {
        using (new TestWorld())
        {
            ClientMysteryShopCtrl mystery = new ClientMysteryShopCtrl { dropId = "pe10001", dropType = (int)DropType.CardChip };
            Assert.Equal("PetIcon/pet_10001", mystery.Icon.name);
            Assert.Equal("Flame Cub(Shadow)", mystery.Name);
            mystery = new ClientMysteryShopCtrl { dropId = "eq20001", dropType = (int)DropType.EquipmentChip };
            Assert.Equal("Equip/equip_20001", mystery.Icon.name);
            // Equipment-chip names end in a colour-marked "(Part)", while card-chip names end in a
            // plain suffix.
            Assert.Equal("Iron Sword[ff0000](Part)[-]", mystery.Name);
            mystery = new ClientMysteryShopCtrl { dropId = "it30001", dropType = (int)DropType.ITEM };
            Assert.Equal("Item/item_30001", mystery.Icon.name);
            mystery = new ClientMysteryShopCtrl { dropId = "st40001", dropType = (int)DropType.STONE };
            Assert.Null(mystery.Icon);
            Assert.Null(mystery.Name);

            ClientUnionShopCtrl union = new ClientUnionShopCtrl { dropId = "st40001", dropType = (int)DropType.STONE };
            Assert.Equal("Stone/stone_40001_1", union.Icon.name);
            Assert.Equal("Ruby", union.Name);
            union = new ClientUnionShopCtrl { dropId = "pe10002", dropType = (int)DropType.CardChip };
            Assert.Equal("Leaf Sprite(影)", union.Name);
            union = new ClientUnionShopCtrl { dropId = "sk50001", dropType = (int)DropType.SKILL };
            Assert.Null(union.Icon);
        }
    }

    [Fact]
    public void MallPriceAndDiscount()
    {
        // promote 8 below price 10 marks a discount, and promote equal to price does not. resType
        // 1 and resType 5 both give PriceType.Gold.
        ClientMallCtrl mall = new ClientMallCtrl { price = 10, promote = 8, resType = 1 };
        mall.SetPriceAndDiscountInfo();
        Assert.True(mall.isDiscount);
        Assert.Equal(PriceType.Gold, mall.priceType);
        mall.promote = 10;
        mall.resType = 5;
        mall.SetPriceAndDiscountInfo();
        Assert.False(mall.isDiscount);
        Assert.Equal(PriceType.Gold, mall.priceType);
    }

    [Fact]
    public void RecordHelpers()
    {
        // ChipNum pads to two digits: 7 gives "07", and 12 stays "12".
        Assert.Equal("07", new ClientEquipmentCtrl { chipNum = 7 }.ChipNum);
        Assert.Equal("12", new ClientEquipmentCtrl { chipNum = 12 }.ChipNum);
        ClientEvolutionCtrl evolution = new ClientEvolutionCtrl { lastId = "pe1,pe2,pe3" };
        HashSet<string> seen = new HashSet<string>();
        // RandowId draws from the comma-separated lastId. Two hundred draws are expected to hit
        // all three ids, and the set comparison also fails on any other value.
        for (int i = 0; i < 200; i++)
        {
            seen.Add(evolution.RandowId);
        }
        Assert.Equal(new HashSet<string> { "pe1", "pe2", "pe3" }, seen);
    }

    [Fact]
    public void ConfirmDialogShowsTextAndRaisesTheTappedButton()
    {
        using (new TestWorld())
        {
            int ok = 0, cancel = 0;
            // ALL shows the cancel button and CENTER hides it. Each tap raises only its own
            // callback, and ClickConfirm closes the dialog's root.
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.ALL, "Sure?");
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            GameUI_Confirm.Ins.clickConfirmCallBack += () => ok++;
            GameUI_Confirm.Ins.clickCancelCallBack += () => cancel++;
            Assert.True(GameUI_Confirm.Ins.root.activeSelf);
            Assert.Equal("Sure?", GameUI_Confirm.Ins.label.text);
            Assert.True(GameUI_Confirm.Ins.cancelBt.activeSelf);
            TestWorld.Tap("ConfirmUI ClickConfirm");
            Assert.Equal(1, ok);
            Assert.False(GameUI_Confirm.Ins.root.activeSelf);
            GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.CENTER, "Note");
            GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
            Assert.False(GameUI_Confirm.Ins.cancelBt.activeSelf);
            // Callbacks added earlier stay attached across SetConfirm calls: cancel counts 1 and
            // ok stays at 1.
            TestWorld.Tap("ConfirmUI ClickCancel");
            Assert.Equal(1, cancel);
            Assert.Equal(1, ok);
        }
    }
}
