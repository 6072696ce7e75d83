/*
 * Shows one discount gift card for gift ids 11 to 16 and runs its purchase. Init picks the
 * background and price sprites from the id and sizes an icon array. OnClick_Buy starts a payment
 * through the SDK and names buyTeHuiSuccess as the result method. That method applies the gift
 * locally and saves SelfInfo, and OnBuyTehuiComplete plays the coin effect once the server accepts
 * the save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_ShopTehui : MonoBehaviour {

	public Text text_title;
	public Text text_addCoin;
	public Text text_oldPrice;
	public Text text_newPrice;
	/// <summary>
	/// Init sets this and every handler reads it.
	/// </summary>
	private NewGiftInfo buyGiftData;

	public Image img_Buy;
	public Sprite[] tehui_Sprite;
	public Sprite[] price_Sprite;

	public Transform add_ItemIcon;
	public GameObject pfb_ItemIcon;
	private Pfb_ItemIcon[] go_ItemIcon;

	public static Pfb_ShopTehui instance;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Init(NewGiftInfo _data) {
		buyGiftData = _data;
		instance = this;

		// Ids 11 to 16 map in order to tehui_Sprite 0 to 5. Ids 11 to 13 use price_Sprite[0] and
		// 14 to 16 use price_Sprite[1], so id 15 gets tehui_Sprite[4] and price_Sprite[1]. Other
		// ids leave both images as they were.
		switch (buyGiftData.id) {
		case 11:
			transform.GetComponent<Image>().overrideSprite = tehui_Sprite[0];
			img_Buy.overrideSprite = price_Sprite[0];
			break;
		case 12:
			transform.GetComponent<Image>().sprite = tehui_Sprite[1];
			img_Buy.overrideSprite = price_Sprite[0];
			break;
		case 13:
			transform.GetComponent<Image>().sprite = tehui_Sprite[2];
			img_Buy.overrideSprite = price_Sprite[0];
			break;
		case 14:
			transform.GetComponent<Image>().sprite = tehui_Sprite[3];
			img_Buy.overrideSprite = price_Sprite[1];
			break;
		case 15:
			transform.GetComponent<Image>().sprite = tehui_Sprite[4];
			img_Buy.overrideSprite = price_Sprite[1];
			break;
		case 16:
			transform.GetComponent<Image>().sprite = tehui_Sprite[5];
			img_Buy.overrideSprite = price_Sprite[1];
			break;
		default:
			break;
		}

		ToolFunc.ClearTransform(add_ItemIcon);

		// The array gets two slots more than the item count, e.g. 3 item ids give 5 slots. The log
		// reads itemID[0], so an empty itemID array throws here.
		int _itemNum = buyGiftData.itemID.Length + 2;
		Debug.Log("_itemNum : " + _itemNum + "buyGiftData.itemID[0]:" + buyGiftData.itemID[0]);
		go_ItemIcon = new Pfb_ItemIcon[_itemNum];
	}

	public void OnClick_Buy() {
		SoundManager.instance.PlayNewAUD(1, false);
		// The id is turned into the SDK's product string by appending string.Empty, and
		// "buyTeHuiSuccess" must match the method below.
		CommnSdk.instance.StartPay(this.gameObject.name, "buyTeHuiSuccess", buyGiftData.id + string.Empty, buyGiftData.name, buyGiftData.newPrice);
	}

	public void buyTeHuiSuccess() {
		// The gift is applied before BuySuccess is reported, and the server save follows both.
		ToolFunc.BuyTehuiComplete(buyGiftData);
		CommnSdk.instance.BuySuccess();
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack( OnBuyTehuiComplete));
	}

	void OnBuyTehuiComplete(Header header, string s) {
		// Only code 0 with resp.data 0 plays the effect; unlike the package card, the shop is not
		// rebuilt.
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {
				
				DateTimeUtils.instance.initDefaultDateTime(header.time);

				EffectManager.instance.ShowCoinMove(text_addCoin.GetComponent<RectTransform>(), Main.instance.obj_topBar.obj_moneyEffect.GetComponent<RectTransform>(), buyGiftData.addCoin);
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}
}
