/*
 * Shows one shop item from a NewItemInfo, buys it locally, then sends the updated player record to
 * the server. UpdateItem fills the icon, texts and price, and it swaps the buy button for a bought
 * badge when a type 1 item is already owned. BuyButtonClick ignores clicks for about a second
 * after each accepted click, and Update clears that lock. A purchase goes through ToolFunc.BuyItem
 * first; only if that succeeds is the item marked, analytics recorded and ChangePlayerInfo sent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Pop_ShopItem : MonoBehaviour 
{
	public Image image_itemIcon;		//物品头像
	public Text text_itemName;			//物品名字
	public Text text_heroInfo;			//物品信息
	public Button button_buy;			//购买按钮
	public Text text_price;             //价格
	public Text text_priceBg;			//阴影价格
    public Image image_IsBuy;
    public Button button_Buy;

    public NewItemInfo shopGoodsInfo;
    private float tempTime = 0f;
    private bool isSpenTime = false;
    private int curIndex;
	private void Start () {}

	private void Update () {    
        //限制购物按钮连点
        if (isSpenTime)
        {
            tempTime += Time.deltaTime;
            // The lock releases on the first frame after more than 1 second has accumulated; at 60
            // fps that is about 61 frames after the click.
            if (tempTime >1f)
            {
                isSpenTime = false;
                tempTime = 0f;
            }
        }

    }
    public void UpdateItem(NewItemInfo _data,int _index)
    {
        shopGoodsInfo = _data;
        curIndex = _index;
        image_itemIcon.overrideSprite = ToolFunc.loadSprite(_data.icon);
        text_itemName.text = shopGoodsInfo.name;
        text_heroInfo.text = shopGoodsInfo.des;
        text_price.text = shopGoodsInfo.price.ToString();
        text_priceBg.text = shopGoodsInfo.price.ToString();
            
        // Only type 1 items are treated as one-time purchases; any other type keeps its buy button
        // even when isBuy is set.
        if (_data.type == 1 && _data.isBuy)
        {
            image_IsBuy.gameObject.SetActive(true);
            button_Buy.gameObject.SetActive(false);
        }
        else
        {
            image_IsBuy.gameObject.SetActive(false);
            button_Buy.gameObject.SetActive(true);
        }
    }

    //购买按钮点击

    public void BuyButtonClick()
    {
        if (!isSpenTime)
        {
            // The lock is set before the purchase check, so a failed purchase also blocks clicks
            // for a second.
            isSpenTime = true;
            SoundManager.instance.PlayNewAUD(1, false);
            //判断如果购买限量道具，只能购买一次
            if (ToolFunc.BuyItem(shopGoodsInfo, 1))
            {
                // Setting isBuy and redrawing swaps the button for the bought badge at once,
                // before the server replies.
                if (shopGoodsInfo.type == 1)
                {
                    shopGoodsInfo.isBuy = true;
                    UpdateItem(shopGoodsInfo, curIndex);
                }

                RecodBuyInfo(shopGoodsInfo);

                // The whole local player record is sent after BuyItem returns true, so any change
                // BuyItem made locally is what the server receives.
                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnBuyItemComplete);
            }
            else
            {
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
            }
        }
    }

    //数据记录
    private void RecodBuyInfo(NewItemInfo shopGoodsInfo)
    {
        //记录首次购买华丽皮肤事件
        int isFirstBuyItem = PlayerPrefs.GetInt(CommnSdk.instance.userIds + CommnSdk.FIRST_BUY_ITME, -1);
        // A missing key reads as -1, so the first-purchase events fire only until the flag has
        // been written for this user id.
        if (isFirstBuyItem < 0)
        {
            if (shopGoodsInfo.id == 9000)
            {
                CommnSdk.instance.OnTDEvent(CommnSdk.EVENT_FIRST_AX, null);
            }
            else
            {
                Dictionary<string, object> ditc = new Dictionary<string, object>();
                ditc.Add("item_name", shopGoodsInfo.name);
                ditc.Add("process", CommnSdk.instance.getPlayerProcess());
                CommnSdk.instance.OnTDEvent(CommnSdk.EVENT_FIRST_BUY_ITEM, ditc);

            }
        }
        CommnSdk.instance.OnTDEvent("购买道具：" + shopGoodsInfo.name, null);
        PlayerPrefs.SetInt(CommnSdk.instance.userIds + CommnSdk.FIRST_BUY_ITME, 1);
    }

    private void OnBuyItemComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp msg = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            // If the header code is 0 but data is not 0, nothing is shown at all.
            if (msg.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
            }
        }else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,header.desc);
        }
    }

}
