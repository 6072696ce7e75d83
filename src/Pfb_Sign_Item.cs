/*
 * Shows one day of the sign-in reward list and claims it. InitData fills in the day, two items
 * with their counts and the gold, and shows one of three states. OnClick_Get grants the reward
 * locally at once, moves the sign record forward and saves SelfInfo, keeping the old record in
 * signBefore. OnGetSignComplete either confirms the claim and leaves the panel, or takes
 * everything back using signBefore and signData.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_Sign_Item : MonoBehaviour {

	/// <summary>
	/// These values match the _buttonState cases in InitData: 0 shows the received marker, 1 the
	/// claim button and 2 the unreceived marker.
	/// </summary>
	public static int BUTTON_ST_0 = 0;
	public static int BUTTON_ST_1 = 1;
	public static int BUTTON_ST_2 = 2;
	public Text text_day;
	public Image img_item0_icon;
	public Image img_item1_icon;
	public Image img_coin_icon;
	public Text text_item0;
	public Text text_item1;
	public Text text_gold;
	public Image img_receive;
	public Image img_unReceive;
	public Button btn_get;
	private NewSignInfo signData;
	/// <summary>
	/// Holds the sign record as it was before the last claim, so a refused save can restore it.
	/// </summary>
	private PlayerSignData signBefore;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void InitData(NewSignInfo _data, int _buttonState) {
		signData = _data;
		// signData.items and signData.count must each hold at least two entries; index 0 and index
		// 1 pair an item id with its count.
		NewItemInfo _item0 = ToolFunc.searchNewItem(signData.items[0]);
		NewItemInfo _item1 = ToolFunc.searchNewItem(signData.items[1]);
		// day is 1-based, so day 1 reads DAY_NUM[0].
		text_day.text = StaticText.DAY_INFO[0] + StaticText.DAY_NUM[_data.day - 1] + StaticText.DAY_INFO[1];
		img_item0_icon.overrideSprite = ToolFunc.loadSprite(ToolFunc.searchNewItem(signData.items[0]).icon);
		img_item1_icon.overrideSprite = ToolFunc.loadSprite(ToolFunc.searchNewItem(signData.items[1]).icon);
		text_item0.text = _item0.name + "*" + signData.count[0];
		text_item1.text = _item1.name + "*" + signData.count[1];
		text_gold.text = "金币*" + signData.gold;

		// All three indicators are hidden first so that exactly one shows for states 0 to 2, and
		// none for any other value.
		img_receive.gameObject.SetActive(false);
		img_unReceive.gameObject.SetActive(false);
		btn_get.gameObject.SetActive(false);
		switch (_buttonState) {
		case 0:
			img_receive.gameObject.SetActive(true);
			break;
		case 1:
			btn_get.gameObject.SetActive(true);
			break;
		case 2:
			img_unReceive.gameObject.SetActive(true);
			break;
		default:
			break;
		}
	}

	public void OnClick_Get() {
		SoundManager.instance.PlayNewAUD(1, false);

		// In the tutorial at progress 115 the click also advances the introduce panel.
		if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 115) {
			Main.instance.panel_introduce.Event_PointerClick();
		}
		// The button is away until the server answers, so one tap claims once.
		btn_get.gameObject.SetActive(false);
		signBefore = PlayerManager.Instance.playerData.playerSign;
		// A fresh copy replaces the stored record. The edits below then change only the copy, and
		// signBefore keeps the old values for rollback.
		PlayerManager.Instance.playerData.playerSign = new PlayerSignData { signID = signBefore.signID, time = signBefore.time, isReceive = signBefore.isReceive };
		PlayerManager.Instance.SelfInfo.money += signData.gold;
		EffectManager.instance.ShowCoinMove(this.img_coin_icon.GetComponent<RectTransform>(), Main.instance.obj_topBar.obj_moneyEffect.GetComponent<RectTransform>(), signData.gold);
		
		NewItemInfo _item = ToolFunc.searchNewItem(signData.items[0]);
		ToolFunc.AddItem(_item, signData.count[0]);
		_item = ToolFunc.searchNewItem(signData.items[1]);
		ToolFunc.AddItem(_item, signData.count[1]);
		PlayerManager.Instance.playerData.playerSign.isReceive = true;
		PlayerManager.Instance.playerData.playerSign.time = DateTimeUtils.instance.getCurrentDateTimeLong();
		// signID steps up to 6 and then wraps to -1: 5 becomes 6, and 6 becomes -1.
		if (PlayerManager.Instance.playerData.playerSign.signID < 6) {
			PlayerManager.Instance.playerData.playerSign.signID ++;
		}
		else {
			PlayerManager.Instance.playerData.playerSign.signID = -1;
		}
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack( OnGetSignComplete));
	}

	void OnGetSignComplete(Header header, string s) {
		// Only code 0 with resp.data 0 keeps the claim. A code 0 reply with any other data value
		// rolls back without a warning.
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {
				
				DateTimeUtils.instance.initDefaultDateTime(header.time);

				btn_get.gameObject.SetActive(false);
				img_receive.gameObject.SetActive(true);
				Main.instance.obj_topBar.Move_Out();
				// In the tutorial at progress 115 the claim moves progress to 120; otherwise the
				// main menu opens.
				if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 115) {
					Main.instance.SetGameMainProgress(120);
				}
				else {
					Main.instance.ShowPanelMainMenu();
				}
				// Returning here skips the rollback below.
				return;
			}
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
		// A refused claim takes the gold, the items and the sign state back.
		PlayerManager.Instance.SelfInfo.money -= signData.gold;
		// Negative counts take back the items that OnClick_Get granted.
		ToolFunc.AddItem(signData.items[0], -signData.count[0]);
		ToolFunc.AddItem(signData.items[1], -signData.count[1]);
		PlayerManager.Instance.playerData.playerSign = signBefore;
		btn_get.gameObject.SetActive(true);
	}
}
