/*
 * Describes a mystery shop entry and resolves its icon and display name from dropType and dropId.
 * Both properties cast dropType to DropType and look dropId up in the matching card, equipment or
 * item data singleton, so that table must already hold dropId before either property is read.
 * Unrecognised drop types yield null from both.
 */
using UnityEngine;

public class ClientMysteryShopCtrl
{
	public ClientMysteryShopCtrl()
	{
	}

	public string dropId;
	public int dropType;
	public int number;
	public int payType;
	public int price;
	
	public Texture Icon
	{
		get
		{
			switch((DropType)dropType)
			{
			case DropType.CARD:
				return HxSingleton<HxIO>.Ins.LoadPetIcon(ClientCardData.Instance.GetClientCardCtrl(dropId).icon);
			case DropType.CardChip:
				return HxSingleton<HxIO>.Ins.LoadPetIcon(ClientCardData.Instance.GetClientCardCtrl(dropId).icon);
			case DropType.EquipmentChip:
				return HxSingleton<HxIO>.Ins.LoadEquip(ClientEquipment.Instance.GetEquipCtrl(dropId).icon);
			case DropType.EQUIP:
				return HxSingleton<HxIO>.Ins.LoadEquip(ClientEquipment.Instance.GetEquipCtrl(dropId).icon);
			case DropType.ITEM:
				return HxSingleton<HxIO>.Ins.LoadItem(ClientItemData.Instance.GetClientItemCtrl(dropId).icon);
			default:
				return null;
			}
		}
	}
	
	public string Name
	{
		get
		{
			switch((DropType)dropType)
			{
			case DropType.CARD:
				return ClientCardData.Instance.GetClientCardCtrl(dropId).name;
			case DropType.CardChip:
				// Chip types reuse the full card or equipment record's name and append a suffix
				// marking the fragment.
				return ClientCardData.Instance.GetClientCardCtrl(dropId).name+"(Shadow)";
			case DropType.EquipmentChip:
				return ClientEquipment.Instance.GetEquipCtrl(dropId).name+"[ff0000](Part)[-]";
			case DropType.EQUIP:
				return ClientEquipment.Instance.GetEquipCtrl(dropId).name;
			case DropType.ITEM:
				return ClientItemData.Instance.GetClientItemCtrl(dropId).name;
			default:
				return null;
			}
		}
	}	
}
