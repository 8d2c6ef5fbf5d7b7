/*
 * Runs the mystery shop screen. On Start it fills the crystal, refresh-item and countdown labels,
 * subscribes four handlers to ServerActivities events, and plays the open animation. Update builds
 * the shop items one per frame once CanMake is set. CanMake is set right away if ServerActivities
 * already holds shop data, or after the enter callback fires. A confirmed refresh sets CanRef, so
 * Update re-initialises one existing item per frame. Buy and refresh clicks send requests to
 * ServerActivities, and the registered callbacks update the labels and items when the results
 * arrive.
 */
using UnityEngine;
using System.Collections.Generic;

// 神秘商店界面脚本

public class GameUI_MysteryShop : GameUI
{
	// ★界面显示数值★
	public UILabel crystalCount;				// 水晶数量
	public UILabel refTime;						// 刷新时间
	public UILabel refObjCount;					// 刷新道具数量
	public GameObject baseItem;					// 基础物品
	public UITable itemTable;					// 物品汇总表
	// ★商品列表★
	public List<GameUI_Ctrl_MysteryItem> itemList = new List<GameUI_Ctrl_MysteryItem>();				// 商品物件列表
	// ★控制开关★
	public bool CanMake;					// 初始化商品脚本
	public bool CanRef;						// 刷新商品脚本
	public int refIndex;					// 刷新计数器
	public int index;						// 计数器
	
	
	void Awake()
	{
		
	}
	
	void Start() 
	{
		// ★加载相关配置★
		Init();
		// ★注册回调函数★
		InitCallBack();
		// ★界面弹出相应★
		PlayerUIAnimation();
	}
	
	
	void Update()
	{
		// MakeItem runs at most once per frame, so the eight items appear over eight frames.
		// CanMake is not cleared, but the count check stops creation at eight.
		if(CanMake && itemList.Count < 8) 
		{
			MakeItem();
		}
		
		// Walks refIndex from 0 to 7 across frames, re-running Init on each existing item. At 8 it
		// clears the flag and resets the counter. This relies on all eight items already being in
		// itemList.
		if(CanRef && refIndex < 8)
		{
			itemList[refIndex].Init();
			refIndex += 1;
		}
		else if(CanRef && refIndex == 8)
		{
			CanRef = false;
			refIndex = 0;
		}
	}
	
	// ★读取配置★
	public override void Init()
	{
		crystalCount.text = GamePlayer.Instance.data.crystal.ToString();
		refObjCount.text = GameItemData.Instance.RefCount.ToString();
		// A shopCD of -1 means there is no countdown to show, so the label keeps its current text.
		if(ServerActivities.Instance.shopCD != -1)
			refTime.text = GameTools.FormatTime(ServerActivities.Instance.shopCD);
		// With no shop data yet, the entry request is sent instead, and item building waits for
		// firstEnterOKCallBack to set CanMake.
		if(ServerActivities.Instance.shop == null)
			ServerActivities.Instance.EnterMystery();
		else
		{
			CanMake = true;
		}
	}
	
	// ★刷新商品配置★
	private void Ref()
	{
		CanRef = true;
		refIndex = 0;
	}
	
	// ★生成商品★
	private void MakeItem()
	{
		// ★生成商品★
		if(itemList.Count < 8)
		{
			GameObject itemObj = (GameObject)Object.Instantiate(baseItem);
			itemObj.transform.parent = itemTable.gameObject.transform;
			itemObj.transform.localPosition = Vector3.zero;
			// ★初始化商品配置★
			GameUI_Ctrl_MysteryItem itemCtrl = itemObj.GetComponent<GameUI_Ctrl_MysteryItem>();
			itemList.Add(itemCtrl);
			// The index is 1-based: the first item gets 1. ClickBuy uses it as the string key into
			// mysteryMap, and BuyInMysteryCallBack subtracts one to reach the list slot, so item 3
			// is itemList[2].
			itemCtrl.index = itemList.Count;
			itemCtrl.Init();
			itemObj.SetActive(true);
			// ★刷新▲商品表★
			if(itemList.Count == 8)
			{
				// The table is repositioned and shown only after the eighth item, so the layout
				// runs once with the full set.
				itemTable.repositionNow = true;
				itemTable.gameObject.SetActive(true);
			}
		}
	}
	
	// ★开启UI★
	public override void OpenUI(GameUIType _type)
	{
		
	}
	
	// ★关闭UI★
	public override void CloseUI(GameUIType type)
	{
		Close();
	}
	
	// ★构建回调函数★
	public override void InitCallBack()
	{
		// ★构建回调函数★
		ServerActivities.Instance.enterMysteryCallBack += firstEnterOKCallBack;
		ServerActivities.Instance.shopCDChangeCallBack += RefTimeChangeCallBack;
		ServerActivities.Instance.refMysteryCallBack += RefMesteryCallBack;
		ServerActivities.Instance.buyInMysteryCallBack += BuyInMysteryCallBack;

	}
	
	// ★注销回调函数★
	public override void UnitCallBack()
	{
		ServerActivities.Instance.enterMysteryCallBack -= firstEnterOKCallBack;
		ServerActivities.Instance.shopCDChangeCallBack -= RefTimeChangeCallBack;
		ServerActivities.Instance.refMysteryCallBack -= RefMesteryCallBack;
		ServerActivities.Instance.buyInMysteryCallBack -= BuyInMysteryCallBack;

	}
	
	// ★【 交互事件 】★
	// ★【UI_关闭】事件↓★
	public void ClickClose()
	{
		CloseUI(GameUIType.NONE);
	}
	
	// ★【商品购买】事件↓★
	public void ClickBuy(GameObject obj)
	{
		// The clicked button must be a direct child of the item object that carries
		// GameUI_Ctrl_MysteryItem.
		GameUI_Ctrl_MysteryItem itemObj = obj.transform.parent.gameObject.GetComponent<GameUI_Ctrl_MysteryItem>();
		MysteryShopCtrl itemData = ServerActivities.Instance.shop.mysteryMap[itemObj.index.ToString()];
		// A time of 0 means this entry can no longer be bought, so a LANG_242 notice is shown and
		// no request is sent.
		if(itemData.time == 0)
		{
			// ★【已经购买过一次】★
			GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_242));
			GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
		}
		else
		{
			// ★【未购买，继续购买】★
			ClientMysteryShopCtrl ctrl = ClientMysteryShop.Instance.dic[ itemData.flag ];
			int price = ctrl.price;
			if(GameActivities.Instance.CanMystery)
			{
				// MysteryDiscount is a percentage, so 80 gives 0.8. A price of 99 becomes 79,
				// because the cast truncates 79.2. The config row keeps its own price.
				double discount = GameActivities.Instance.MysteryDiscount/100.0;
				price = (int)(ctrl.price * discount);
			}
			// payType 1 is checked against crystal, 2 against gem, and 3 against money. Any other
			// value does nothing. The same discounted price is both checked and sent to the
			// server.
			switch(ctrl.payType)
			{
			case 1 :
				if(GamePlayer.Instance.data.crystal >= price)
				{
					//  ★【当钱够，继续买】★
					ServerActivities.Instance.BuyInMystery(ctrl.payType, price, itemObj.index, itemData.flag);
				}
				else
				{
					// ★【钱不够，提示】★
					GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_243));
					GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
				}
				break;
			case 2 :
				if(GamePlayer.Instance.data.gem >= price)
				{
					//  ★【当钱够，继续买】★
					ServerActivities.Instance.BuyInMystery(ctrl.payType, price, itemObj.index, itemData.flag);
				}
				else
				{
					// ★【钱不够，提示】★
					GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_216));
					GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
				}
				break;
			case 3 :
				if(GamePlayer.Instance.data.money >= price)
				{
					//  ★【当钱够，继续买】★
					ServerActivities.Instance.BuyInMystery(ctrl.payType, price, itemObj.index, itemData.flag);
				}
				else
				{
					// ★【钱不够，提示】★
					GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_244));
					GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
				}
				break;
			}
		}
	}
	
	// ★【刷新道具列表】事件↓★
	public void ClickRef()
	{
		// A shopCD of 0 requests mode 0. Otherwise mode 2 is used while refresh items remain, then
		// mode 1 only when gems exceed 20. With exactly 20 gems the LANG_216 notice is shown.
		if(ServerActivities.Instance.shopCD == 0)
		{
			ServerActivities.Instance.RefMystery(0);
		}
		else
		{
			if(GameItemData.Instance.RefCount > 0)
			{
				ServerActivities.Instance.RefMystery(2);
			}
			else
			{
				if(GamePlayer.Instance.data.gem <= 20)
				{
					GameUI_Con_Other_Confirm.Ins.SetConfirm(GameConfirmType.SHOW, ClientLanguageData.Instance.GetLanguage(GameLanguage.LANG_216));
					GameUI_Con_Other_Confirm.Ins.InstanceUIObj();
				}
				else
				{
					ServerActivities.Instance.RefMystery(1);
				}
			}
		}
	}
	
	// ★【 内部函数 】★
	// ★【UI_关闭】方法↓★
	private void Close()
	{
		Object.Destroy(gameObject);
	}
	
	// ★【免费刷新道具】方法↓★
	private void RefFree()
	{
		
	}
	
	// ★【刷新道具功能】方法↓★
	private void RefWithObj()
	{
		
	}
	
	// ★【钻石刷新道具】方法↓★
	private void RefWithGem()
	{
		
	}
	
	// ★【 回调函数 】★
	// ★【首次进入界面后，初始化界面完成的回调函数】★
	private void firstEnterOKCallBack()
	{
		// Set once the server answers EnterMystery; Update then builds the items.
		CanMake = true;
	}

	private void RefCDTime()
	{
		Ref();
	}
	
	// ★【服务器刷新时间值变化后，发来的通知★
	private void RefTimeChangeCallBack()
	{
		if(ServerActivities.Instance.shopCD != -1)
			refTime.text = GameTools.FormatTime(ServerActivities.Instance.shopCD);
	}
	
	// ★【刷新按钮点击，服务器确认，发来的通知】★
	private void RefMesteryCallBack()
	{
		crystalCount.text = GamePlayer.Instance.data.crystal.ToString();
		refObjCount.text = GameItemData.Instance.RefCount.ToString();
		if(ServerActivities.Instance.shopCD != -1)
			refTime.text = GameTools.FormatTime(ServerActivities.Instance.shopCD);
		// Goes through Ref, so all eight items are re-initialised over the next eight frames.
		RefCDTime();
	}
	
	// ★【购买成功后，服务器发来的通知】★
	private void BuyInMysteryCallBack(int index, List<GameDropCtrl> gameDrop)
	{
		GameTools.ShowDrops(gameDrop, gameObject.transform); 
		// index arrives 1-based, matching itemCtrl.index. The item's count label is set to "0"
		// after a purchase.
		itemList[index-1].itemCount.text = "0";
		crystalCount.text = GamePlayer.Instance.data.crystal.ToString();
	}
}
