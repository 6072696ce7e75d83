/*
 * Fills one shop entry for a goods item from a ShopItemInfo and sends a server purchase when its
 * buy button is pressed. UpdateItem must run first, because it stores the entry that
 * BuyButtonClick and the purchase callback both read. On a successful reply, the returned role
 * replaces the local player record, a sound plays and a confirmation is shown; otherwise the
 * server's description is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop_ShopCoin : MonoBehaviour {
	public Image image_itemIcon;		//物品头像
	public Text text_itemName;			//物品名字
	public Text text_itemInfo;			//物品介绍
	public Button button_buy;			//购买按钮
	public GameObject obj_priceType; 	//价格类型
	public Text text_price;				//价格

	private ShopItemInfo shopGoodsInfo;		//商店物品信息
	
	private void Start () {
		
	}

	private void Update () {
		
	}

	//初始化数据
	public void UpdateItem(ShopItemInfo _data)
	{
		shopGoodsInfo = _data;
		AllItemGoodsData aigd = ToolFunc.searchGoods(shopGoodsInfo.item.itemid);
		// Icon names come from the item id modulo 3000, so item 3003 loads p_item_icon3.
		int _num = shopGoodsInfo.item.itemid % 3000;
		string str = "p_item_icon" + _num;
		image_itemIcon.overrideSprite = ToolFunc.loadSprite(str);
		text_itemName.text = aigd.name;
		//特殊物品
		if(shopGoodsInfo.item.itemid == 3003)
		{
			// subtype is used one-based, so subtype 1 reads the first text entry; only item 3003
			// gets no added value appended.
			text_itemInfo.text = StaticText.SHOP_ITEM_INFO[shopGoodsInfo.item.subtype-1];
		}
		else
		{
			text_itemInfo.text = StaticText.SHOP_ITEM_INFO[shopGoodsInfo.item.subtype-1] + aigd.addvalue;
		}
		ToolFunc.addMoneyIcon(shopGoodsInfo.pricetype, obj_priceType);
		text_price.text = string.Empty + shopGoodsInfo.price;
	}

	/// <summary>
	/// 点击购买按钮
	/// </summary>
	public void BuyButtonClick()
	{
		Messager.Instance.BuyGoods(shopGoodsInfo.shopid, shopGoodsInfo.item.itemid, OnBuyItemComplete);
	}

	private void OnBuyItemComplete(Header header, string s)
	{
		if (header.code == 0)
		{
			BuyGoodsResp msg = JsonParser.ToObject<BuyGoodsResp>(s);
			Debug.Log("购买 " + shopGoodsInfo.item.itemid + " 成功!!!");
			PlayerManager.Instance.SelfInfo = msg.data.role;
			SoundManager.instance.PlayNewAUD(10, false);
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,StaticText.TIPS_BUY_OK);
		}else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,header.desc);
		}
	}

}
