/*
 * Mall item record whose SetPriceAndDiscountInfo derives isDiscount and priceType from the raw
 * fields.
 */
using UnityEngine;

public class ClientMallCtrl
{
	public ClientMallCtrl ()
	{
	}

	public PriceType priceType;
	public bool isDiscount;
	//折扣
	public string flag;
	public string itemId;
	public int price;
	public int promote;
	public int resType;
	//0 gem, 1 gold
	public int type;
	public int order;

	public void SetPriceAndDiscountInfo ()
	{
		// For example, price 100 and promote 80 mark the item as discounted.
		if (price == promote) {
			isDiscount = false;
		} else {
			isDiscount = true;
		}
		
		// Any resType other than 0 or 1 leaves priceType unchanged.
		if (resType == 0) {
			priceType = PriceType.Gem;
		} else if (resType == 1) {
			priceType = PriceType.Gold;
		}
	}
}
