/*
 * Shows one task row and starts that task. UpdateItem binds the row to entry _index of both
 * GameInfoManager.TaskData and the player's playerTask list, and shows the play button while tries
 * remain. OnClick_Play needs a bag item before BeginTask takes one try locally and saves SelfInfo.
 * OnBeginTaskComplete opens the task game once the server accepts the save, or gives the try back.
 * The other callbacks redraw the count text and the top bar after a save.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_TaskItem : MonoBehaviour {
	
	public Image img_bg;
	public Image img_icon;
	public Text text_title;
	public Text text_info0;
	public Text text_info1;
	public Text text_info2;
	public Text text_info3;
	public Text text_infoName3;
	public Button button_play;
	public Button button_buyTime;
	public Material myMaterial;

	private NewTaskInfo itemInfo;
	/// <summary>
	/// One index serves both GameInfoManager.TaskData and playerTask, so the two lists must line
	/// up.
	/// </summary>
	private int itemIndex;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void UpdateItem(PlayerTaskData _data, int _index) {

		itemIndex = _index;
		itemInfo = GameInfoManager.TaskData[itemIndex];
		img_icon.overrideSprite = ToolFunc.loadSprite(itemInfo.icon);
		text_title.text = itemInfo.title;
		text_info2.text = StaticText.TASK_INFO[2] + PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum;

		// A taskNum above 0 shows the play button; 0 or less shows the buy-time button instead.
		if (PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum > 0) {
			button_play.gameObject.SetActive(true);
			button_buyTime.gameObject.SetActive(false);
		}
		else {
			button_play.gameObject.SetActive(false);
			button_buyTime.gameObject.SetActive(true);
		}
	}

	public void OnClick_Play() {
		Debug.Log("OnClick_Play ");
		SoundManager.instance.PlayNewAUD(1, false);
		if (PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum > 0) {
			// With itemId 0 the check below takes the item branch. The player needs a bag entry
			// with id 0 and an itemNum above 0, which PlayerUseItem spends before the task starts.
			// Otherwise a popup names the item and offers OnClick_GotoShop.
			int itemId = 0;
			if(itemId == -1) {
				BeginTask();
			}
			else {
				NewItemInfo _itemInfo = ToolFunc.searchNewItem(itemId);
				PlayerBagItemData _item = ToolFunc.searchPlayerBagItem(itemId);
				if (_item != null && _item.itemNum > 0) {
					ToolFunc.PlayerUseItem(itemId);
					BeginTask();
				}
				else {
					PopUpManager.instance.ShowPopUp(StaticText.TIPS_TASK_NEEDITEM[0] + _itemInfo.name + StaticText.TIPS_TASK_NEEDITEM[1], new Panel_PopUp.OnYes(OnClick_GotoShop), null);
				}
			}
		}
		else {

		}
	}

	void OnBuyTask() {

	}

	void OnNo() {

	}
		                             	

	void BeginTask() {
		Debug.Log("BeginTask");
		// In the tutorial at progress 30 starting a task also advances the introduce panel.
		if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 30) {
			Main.instance.panel_introduce.Event_PointerClick();
		}
		// The try is taken before the save so that the saved SelfInfo carries the new count.
		PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum--;
		// The play button is away until the server answers, so one tap takes one task.
		button_play.gameObject.SetActive(false);
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack( OnBeginTaskComplete));
	}

	void OnBeginTaskComplete(Header header, string s) {
		// Only code 0 with resp.data 0 opens the game. A code 0 reply with any other data value
		// gives the try back without a warning.
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {

				DateTimeUtils.instance.initDefaultDateTime(header.time);
				text_info2.text = StaticText.TASK_INFO[2] + PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum;
				Main.instance.UpdateTopBar();
				Debug.Log("itemInfo:"+itemInfo.id);
				Main.instance.ShowPanelTaskGame_Worm(itemInfo);
				return;
			}
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
		// A refused save gives the task back.
		PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum++;
		button_play.gameObject.SetActive(true);
	}

	public void OnClick_GotoShop() {
		SoundManager.instance.PlayNewAUD(1, false);
	}

	public void OnClick_BuyTime() {
		// A taskAddNum above 0 leads to nothing here; 0 or less shows TIPS_TASK_ADDTIME_OVER.
		if (PlayerManager.Instance.playerData.playerTask[itemIndex].taskAddNum > 0) {
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_TASK_ADDTIME_OVER);
		}
	}

	public void OnYes_BuyTime() {
	}
	
	/// <summary>
	/// On success this resyncs the clock and redraws the count and the top bar; a refused save only
	/// shows the server's message.
	/// </summary>
	void OnBuyTimeComplete(Header header, string s) {
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {

				DateTimeUtils.instance.initDefaultDateTime(header.time);
				text_info2.text = StaticText.TASK_INFO[2] + PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum;
				Main.instance.UpdateTopBar();

			}
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	/// <summary>
	/// Redraws the count and the top bar without resyncing the clock.
	/// </summary>
	void OnTaskComplete(Header header, string s) {
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {

				text_info2.text = StaticText.TASK_INFO[2] + PlayerManager.Instance.playerData.playerTask[itemIndex].taskNum;
				Main.instance.UpdateTopBar();
			}
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	void OnUnlockJobComplete(Header header, string s) {
		if (header.code == 0) {
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(resp.data == 0) {
				Main.instance.UpdateTopBar();
			}
			// The level-up tip shows for every code 0 reply, even when resp.data is not 0; the top
			// bar is refreshed only when it is 0.
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_JOB_LVUP);
		}
		else {
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	/// <summary>
	/// Enlarges only the background, to 105 percent, as press feedback; SetScaleUp sets it back to
	/// 1.
	/// </summary>
	public void SetScaleDown() {
		RectTransform rt = img_bg.transform.GetComponent<RectTransform>();
		rt.localScale = new Vector3(1.05f, 1.05f, 1.05f);
	}
	
	public void SetScaleUp() {
		RectTransform rt = img_bg.transform.GetComponent<RectTransform>();
		rt.localScale = new Vector3(1f, 1f, 1f);
	}
}
