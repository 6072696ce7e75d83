/*
 * Fills one shop entry from a NewGiftInfo and handles its purchase. For priceType 0, the payment
 * goes through CommnSdk.StartPay, which is given this GameObject's name and "OnClickBack" as the
 * callback. OnClickBack then adds diamonds and sends the player info. For priceType 1, diamonds
 * are spent for coins locally before the player info is sent. Both reply handlers show top-bar
 * effects and a success tip when the server reports success.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_ShopCoin : MonoBehaviour {
	public Text text_title;
	public Image img_title;
	public Text text_price_money;
	public Text text_price_moneyBg;
	public Text text_price_diamond;
	public Text text_price_diamondBg;
	public Image Image_GetType;
	public Image Image_CostType;
	public Sprite[]Sprite_GetType;
	public Sprite[] Sprite_CostType;
	public Text text_Info;
	/// <summary>
	/// Set in Init, so it refers to whichever entry called Init last.
	/// </summary>
	public static Pfb_ShopCoin instance;
	private NewGiftInfo buyCoinData;

	public GameObject money;
	public GameObject diamond;

	private bool isBuy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Init(NewGiftInfo _data){
		buyCoinData=_data;
		instance = this;
		text_title.text=buyCoinData.name;
		Image_GetType.overrideSprite=ToolFunc.loadSprite(buyCoinData.icon);
		Image_GetType.SetNativeSize();
		// Only priceType 0 and 1 change the price display, and Image_CostType is set only for type
		// 1.
		if(_data.priceType==0){
			money.SetActive (true);
			diamond.SetActive (false);
			img_title.sprite=Sprite_GetType[0];
			text_price_money.text=buyCoinData.newPrice+"元";
			text_price_moneyBg.text=buyCoinData.newPrice+"元";
		}
		if(_data.priceType==1){
			money.SetActive (false);
			diamond.SetActive (true);
			Image_CostType.sprite=Sprite_CostType[1];
			img_title.sprite=Sprite_GetType[1];
			text_price_diamond.text=buyCoinData.newPrice;
			text_price_diamondBg.text=buyCoinData.newPrice;
		}
		text_Info.text = _data.info;
	}

	public void OnClick_Buy(){
		SoundManager.instance.PlayNewAUD (1);
		
		if(buyCoinData.priceType==0) {
			Debug.Log("回掉");
			isBuy = true;
			// The GameObject name and the string "OnClickBack" identify the callback target, so
			// they must stay in step with this object and method.
			CommnSdk.instance.StartPay(gameObject.name,"OnClickBack",buyCoinData.id+"",buyCoinData.info,buyCoinData.newPrice);
		}else if(buyCoinData.priceType==1){//点石成金
			// newPrice is parsed as an integer diamond count, and int.Parse throws if it is not
			// one. For example, 100 diamonds with a newPrice of 30 leave 70, and addCoin is added
			// to money before the request.
			if( PlayerManager.Instance.playerData.diamond >=int.Parse(buyCoinData.newPrice)  ){
				PlayerManager.Instance.playerData.diamond-=int.Parse(buyCoinData.newPrice);
				PlayerManager.Instance.SelfInfo.money+=buyCoinData.addCoin;
				Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo, OnBuyCoinComplete);
			}else {
				WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_DIAMOND);
			}
		}
		
	}

	public void OnClickBack(){
		Debug.Log ("OnClickBack!!!");
		if(buyCoinData.priceType==0){
			// isBuy makes OnClickBack grant diamonds only once per StartPay and ignore calls made
			// without a pending purchase.
			if(isBuy){
				isBuy = false;
				CommnSdk.instance.BuySuccess();
				PlayerManager.Instance.playerData.diamond+=buyCoinData.addDiamond;
				Debug.Log(buyCoinData.addDiamond+"购买的钻石");
				Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnBuyDiamondComplete);
			}
		}
	}

	private void OnBuyCoinComplete(Header header, string s){
		if (header.code == 0) {
			ChangePlayerInfoResp ret = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if(ret.data==0){
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				// Shows the diamond cost as a negative change and the coin gain as a positive one.
				Main.instance.obj_topBar.ShowDiamondEffect(-int.Parse(buyCoinData.newPrice));
				Main.instance.obj_topBar.ShowMoneyEffect(buyCoinData.addCoin);
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}
	

	private void OnBuyDiamondComplete(Header header, string s){
		if (header.code == 0) {
			ChangePlayerInfoResp ret = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if(ret.data==0){
				DateTimeUtils.instance.initDefaultDateTime(header.time);

				// Only the diamond effect is shown here, because a money purchase adds no coins.
				Main.instance.obj_topBar.ShowDiamondEffect(buyCoinData.addDiamond);
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}
}
