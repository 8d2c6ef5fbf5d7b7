/*
 * Shop entry whose Icon and Name properties turn dropType and dropId into a picture and a display
 * label. Each property casts dropType to DropType and looks dropId up in the matching table. Cards
 * and card chips share the card table, while equipment and equipment chips share the equipment
 * table. Items and stones each have their own table.
 */
using UnityEngine;

public class ClientUnionShopCtrl 
{
    public string dropId;
    public int dropType;
    public int number;
    public int price;
    public int payType;


    public Texture Icon
    {
        get
        {
            // The integer is cast without a range check, so a value that matches no listed member
            // falls to the default branch.
            switch ((DropType)this.dropType)
            {
                case DropType.CARD:
                    return HxSingleton<HxIO>.Ins.LoadPetIcon(
                        ClientCardData.Instance.GetClientCardCtrl(this.dropId).icon);
                case DropType.CardChip:
                    return HxSingleton<HxIO>.Ins.LoadPetIcon(
                        ClientCardData.Instance.GetClientCardCtrl(this.dropId).icon);
                case DropType.EquipmentChip:
                    return HxSingleton<HxIO>.Ins.LoadEquip(
                        ClientEquipment.Instance.GetEquipCtrl(this.dropId).icon);
                case DropType.EQUIP:
                    return HxSingleton<HxIO>.Ins.LoadEquip(
                        ClientEquipment.Instance.GetEquipCtrl(this.dropId).icon);
                case DropType.ITEM:
                    return HxSingleton<HxIO>.Ins.LoadItem(
                        ClientItemData.Instance.GetClientItemCtrl(this.dropId).icon);
                // The stone lookup passes a fixed second argument of 1 here and in Name, so the
                // icon and the name come from the same stone record.
                case DropType.STONE:
                    return HxSingleton<HxIO>.Ins.LoadStone(
                        ClientStoneData.Instance.GetStoneCtrl(this.dropId, 1).icon);
                // Any dropType outside the six listed cases yields a null icon, and callers must
                // handle that.
                default: return null;
            }
        }
    }

    public string Name
    {
        get
        {
            switch ((DropType)this.dropType)
            {
                case DropType.CARD:
                    return
                        ClientCardData.Instance.GetClientCardCtrl(this.dropId).name;
                // Chips reuse the card's name and add a fixed suffix, so a chip and its card show
                // different labels.
                case DropType.CardChip:
                    return
                        ClientCardData.Instance.GetClientCardCtrl(this.dropId).name + "(影)";
                // The appended suffix carries bracketed markup inside the string itself, so the
                // label is only right where that markup is rendered.
                case DropType.EquipmentChip:
                    return
                        ClientEquipment.Instance.GetEquipCtrl(this.dropId).name + "[ff0000](部件)[-]";
                case DropType.EQUIP:
                    return
                        ClientEquipment.Instance.GetEquipCtrl(this.dropId).name;
                case DropType.ITEM:
                    return
                        ClientItemData.Instance.GetClientItemCtrl(this.dropId).name;
                case DropType.STONE:
                    return
                        ClientStoneData.Instance.GetStoneCtrl(this.dropId, 1).name;
                // As with Icon, an unlisted dropType gives a null name rather than an empty
                // string.
                default: return null;
            }
        }
    }

}
