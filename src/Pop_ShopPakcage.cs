/*
 * Fills one shop entry for a cue from a ShopCueInfo: quality badge, name, price with its currency
 * icon, the stat labels and the power, spin and line values. The owned badge and the buy button
 * are both hidden first, then exactly one of them is shown depending on isHave.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pop_ShopPakcage : MonoBehaviour 
{
	public Text text_cueName;				//杆名字
	public Button button_buy;				//购买按钮
	public Image image_isHave;				//是否拥有
	public GameObject obj_priceType;		//价格类型
	public Text text_price;					//杆價格
	public Image image_cueQuality;			//杆的品质
	public Text[] text_cueInfoName;			//杆属性名
	public Text text_cueInfo0;				//杆属性0
	public Text text_cueInfo1;				//杆属性1
	public Text text_cueInfo2;				//杆属性2

	public ShopCueInfo shopCueInfo;			//商店杆信息
	
	private void Start () {
	}

	private void Update () {
		
	}

	//初始化显示杆信息
	public void UpdateCue(ShopCueInfo _data)
	{
		shopCueInfo = _data;
		AllItemCueData aic = ToolFunc.searchCue(shopCueInfo.item.itemid);
		// grade is mapped through ToolFunc.getGrade before the sprite is named, so the badge is
		// p_quality_ followed by that result.
		int _num = ToolFunc.getGrade(aic.grade);
		string str = "p_quality_" + _num;
		image_cueQuality.overrideSprite = ToolFunc.loadSprite(str);
		// SetNativeSize resizes the image to the pixel size of the sprite just loaded.
		image_cueQuality.SetNativeSize();
		text_cueName.text = aic.name;
		ToolFunc.addMoneyIcon(shopCueInfo.pricetype, obj_priceType);
		text_price.text = string.Empty + shopCueInfo.price;
		// Labels are taken from SHOP_CUE_INFO by position, so that table needs at least as many
		// entries as text_cueInfoName.
		for(int i=0; i<text_cueInfoName.Length; i++)
		{
			text_cueInfoName[i].text = StaticText.SHOP_CUE_INFO[i];
		}
		text_cueInfo0.text = string.Empty + aic.power;
		text_cueInfo1.text = string.Empty + aic.spin;
		text_cueInfo2.text = string.Empty + aic.line;
		image_isHave.gameObject.SetActive(false);
		button_buy.gameObject.SetActive(false);

		if(shopCueInfo.isHave)
			image_isHave.gameObject.SetActive(true);
		else
			button_buy.gameObject.SetActive(true);
	}

	//购买按钮点击
	public void BuyButtonClick()
	{
	}

	//物品购买返回
	private void OnBuyItemComplete(Header header, string s)
	{
		if (header.code == 0)
		{
			BuyGoodsResp msg = JsonParser.ToObject<BuyGoodsResp>(s);
			PlayerManager.Instance.SelfInfo = msg.data.role;
			SoundManager.instance.PlayNewAUD(10, false);
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,StaticText.TIPS_BUY_OK);
		}else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0,header.desc);
		}
	}

}
