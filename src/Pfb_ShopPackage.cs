/*
 * Shows one shop package card for package ids 20, 21 and 22 and runs both its purchase and its
 * daily claim. Init reads the player's package flags and from them picks the card art and which of
 * the buy button, claim button and status images are visible. OnClick_Buy hands the payment to the
 * SDK, passing this object's name and the string buyPackageSuccess for the result. A purchase and
 * a claim both save SelfInfo to the server, and OnBuyPackageComplete then rebuilds the shop's
 * package tab and plays the coin effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_ShopPackage : MonoBehaviour {

	/// <summary>
	/// Init sets this and every click handler reads it, so Init must run before any button is
	/// pressed.
	/// </summary>
	private NewGiftInfo buyPackageData;
	public Text text_addCoin;

	public Button buy_Button;
	public Button get_Button;
	public Image img_Buy;
	public Image img_Get;
	public Sprite[] price_Sprite;

	public Sprite buy_6;
	public Sprite buy_648;
	public Sprite finish;
	public Sprite privilege;
	public Sprite god;

	public Transform add_ItemIcon;
	private Pfb_ItemIcon[] go_ItemIcon;

	/// <summary>
	/// Points at the card initialised most recently, because each Init overwrites it.
	/// </summary>
	public static Pfb_ShopPackage instance;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void Init(NewGiftInfo _data) {

		buyPackageData = _data;
		instance = this;

		ToolFunc.ClearTransform(add_ItemIcon);

		int _itemNum = buyPackageData.itemID.Length;
		// Ids other than 20, 21 and 22 fall to default and leave every button and image as they
		// were.
		switch (buyPackageData.id) {
		case 20:
			_itemNum = 1;
			Debug.Log("_itemNum : " + _itemNum);
			transform.GetComponent<Image>().overrideSprite = finish;
			get_Button.gameObject.SetActive(false);
			img_Get.gameObject.SetActive(false);
			Debug.Log("PlayerManager.Instance.playerData.finish_Package : " + PlayerManager.Instance.playerData.finish_Package);
			// A finish_Package of 0 shows the buy button with the first price sprite; any other
			// value hides the button and shows img_Buy with buy_6.
			if(PlayerManager.Instance.playerData.finish_Package == 0) {
				buy_Button.gameObject.SetActive(true);
				buy_Button.transform.GetComponent<Image>().sprite = price_Sprite[0];
				img_Buy.gameObject.SetActive(false);
			}
			else {
				buy_Button.gameObject.SetActive(false);
				img_Buy.gameObject.SetActive(true);
				img_Buy.sprite = buy_6;
			}
			break;
		case 21:
			_itemNum = 4;
			Debug.Log("_itemNum : " + _itemNum);
			transform.GetComponent<Image>().overrideSprite = privilege;
			Debug.Log("PlayerManager.Instance.playerData.nolimit_Package : " + PlayerManager.Instance.playerData.nolimit_Package);
			// While nolimit_Package is 0 only the buy button shows. Once it is non-zero the card
			// switches to the daily claim, and isNewDay on getNolimitPackageTime chooses between
			// the claim button and the img_Get marker.
			if(PlayerManager.Instance.playerData.nolimit_Package == 0) {
				Debug.Log("---0---");
				buy_Button.gameObject.SetActive(true);
				get_Button.gameObject.SetActive(false);
				buy_Button.transform.GetComponent<Image>().sprite = price_Sprite[1];
				img_Get.gameObject.SetActive(false);
				img_Buy.gameObject.SetActive(false);
			}
			else {
				Debug.Log("---1---");
				buy_Button.gameObject.SetActive(false);
				img_Buy.gameObject.SetActive(false);
				if(DateTimeUtils.isNewDay(PlayerManager.Instance.playerData.getNolimitPackageTime)) {
					get_Button.gameObject.SetActive(true);
					img_Get.gameObject.SetActive(false);
				}
				else {
					get_Button.gameObject.SetActive(false);
					img_Get.gameObject.SetActive(true);
				}
				Debug.Log(DateTimeUtils.isNewDay(PlayerManager.Instance.playerData.getNolimitPackageTime));
			}
			break;
		case 22:
			_itemNum = 3;
			Debug.Log("_itemNum : " + _itemNum);
			transform.GetComponent<Image>().overrideSprite = god;
			get_Button.gameObject.SetActive(false);
			img_Get.gameObject.SetActive(false);
			// Follows the same pattern as package 20, but with price_Sprite[2] and buy_648.
			if(PlayerManager.Instance.playerData.god_Package == 0) {
				buy_Button.gameObject.SetActive(true);
				buy_Button.transform.GetComponent<Image>().sprite = price_Sprite[2];
				img_Buy.gameObject.SetActive(false);
			}
			else {
				buy_Button.gameObject.SetActive(false);
				img_Buy.gameObject.SetActive(true);
				img_Buy.sprite = buy_648;
			}
			break;
		default:
			break;
		}
	}

	public void OnClick_Buy() {
		Debug.Log("ShopPackager OnClick_Buy!!!");
		SoundManager.instance.PlayNewAUD(1, false);
		// Appending string.Empty turns the id into the SDK's product string, e.g. id 21 becomes
		// "21". The string "buyPackageSuccess" matches the public method below, so keep the two in
		// step if either is renamed.
		CommnSdk.instance.StartPay(this.gameObject.name, "buyPackageSuccess", buyPackageData.id + string.Empty, buyPackageData.name, buyPackageData.newPrice);
	}

	/// <summary>
	/// BuySuccess is reported and the package is applied locally before SelfInfo is saved. The
	/// tracking event fires without waiting for the save.
	/// </summary>
	public void buyPackageSuccess() {
		CommnSdk.instance.BuySuccess();
		ToolFunc.BuyPakcageComplete(buyPackageData);
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack( OnBuyPackageComplete));
		CommnSdk.instance.OnTDEvent(CommnSdk.EVENT_SHOP_TEQUAN, null);
	}

	/// <summary>
	/// The claim is applied locally and saved through the same callback, so a claim also ends with
	/// the coin effect for addCoin and the purchase tip.
	/// </summary>
	public void OnClick_Get() {
		ToolFunc.GetPakcageComplete(buyPackageData);
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack( OnBuyPackageComplete));
	}

	void OnBuyPackageComplete(Header header, string s) {
		// Only header.code 0 together with resp.data 0 counts as success; any other reply does
		// nothing here.
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {
				
				DateTimeUtils.instance.initDefaultDateTime(header.time);

				// The shop is rebuilt on its package tab only after the server has accepted the
				// save.
				Main.instance.panel_shop.Init(Panel_Shop.SHOP_TYPE_PACKAGE);
				EffectManager.instance.ShowCoinMove(text_addCoin.GetComponent<RectTransform>(), Main.instance.obj_topBar.obj_moneyEffect.GetComponent<RectTransform>(), buyPackageData.addCoin);
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}
}
