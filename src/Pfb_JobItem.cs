/*
 * Shows one job in a ladder where the player holds one job index and a count of remaining uses.
 * The entry can be played when it is the held job and unlocked when it is the next one; every
 * other entry is greyed out and locked. Play and unlock change PlayerManager data at once and then
 * save through Messager.ChangePlayerInfo. The callbacks undo the change when the save is not
 * confirmed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pfb_JobItem : MonoBehaviour {
	public Image img_icon;
	public Button btn_play;
	public Button btn_unLock;
	public Image img_lock;
	public Text text_title;
	public Text text_info0;
	public Text text_info1;
	public Text text_info2;
	public Text text_unLockMoney;
	public Material myMaterial;
	private NewJobInfo itemInfo;
	void Start () {
	}
	void Update () {
	}
	public void InitData(NewJobInfo _data){
		itemInfo = _data;
		img_icon.overrideSprite = ToolFunc.loadSprite (itemInfo.icon);
		text_title.text = itemInfo.title;
		Debug.Log (string.Empty + itemInfo.id + " " + PlayerManager.Instance.playerData.playerJob.jobIndex);
		if (PlayerManager.Instance.playerData.playerJob.jobIndex == itemInfo.id) {
			// Clearing the material removes the grey look that locked entries get from myMaterial.
			img_icon.material = null;
			text_info0.text = StaticText.TIPS_INFO [0] + itemInfo.num;
			text_info1.text = StaticText.TIPS_INFO [1] + PlayerManager.Instance.playerData.playerJob.jobNum;
			text_info2.text = string.Empty + itemInfo.gold;
			btn_play.gameObject.SetActive (true);
			btn_unLock.gameObject.SetActive (false);
			img_lock.gameObject.SetActive (false);
		}else if (PlayerManager.Instance.playerData.playerJob.jobIndex + 1 == itemInfo.id) {
			img_icon.material = null;
			text_info0.text = StaticText.TIPS_INFO [0] + itemInfo.num;
			// For the next job, the second line shows the full count it would grant, since none of
			// it is used yet.
			text_info1.text = StaticText.TIPS_INFO [1] + itemInfo.num;
			text_info2.text = string.Empty + itemInfo.gold;
			btn_play.gameObject.SetActive (false);
			btn_unLock.gameObject.SetActive (true);
			img_lock.gameObject.SetActive (false);
			text_unLockMoney.text = string.Empty + itemInfo.promotion;
		}else{
			img_icon.material = myMaterial;
			text_info0.text = StaticText.TIPS_INFO [0] +  StaticText.TIPS_INFO [3];
			text_info1.text = StaticText.TIPS_INFO [1] +  StaticText.TIPS_INFO [3];
			text_info2.text = StaticText.TIPS_INFO [3];
			btn_play.gameObject.SetActive (false);
			btn_unLock.gameObject.SetActive (false);
			img_lock.gameObject.SetActive (true);
		}
	}
	public void OnClick_Play(){
		SoundManager.instance.PlayNewAUD (1,false);
		if (PlayerManager.Instance.playerData.playerJob.jobIndex == itemInfo.id) {
			if (PlayerManager.Instance.playerData.playerJob.jobNum > 0) {
				// At tutorial progress 100 the click also moves the tutorial on.
				if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 100) {
					Main.instance.panel_introduce.Event_PointerClick ();
				}
				// The use is taken before the save so the saved data carries it;
				// OnBeginJobComplete puts it back if the save fails.
				PlayerManager.Instance.playerData.playerJob.jobNum --;
				Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo,new DelegateGameNetCallBack(OnBeginJobComplete));
			}else{
				WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_NUM_OVER);
			}
		}
	}
	public void OnClick_UnLock(){
		if (PlayerManager.Instance.playerData.playerJob.jobIndex + 1 == itemInfo.id) {
			// Promotion needs the current job used up. Example: with jobIndex 2 and jobNum 0, the
			// entry with id 3 can be bought if money is at least its promotion price.
			if (PlayerManager.Instance.playerData.playerJob.jobNum == 0) {
				if (PlayerManager.Instance.SelfInfo.money >= itemInfo.promotion) {
					PlayerManager.Instance.SelfInfo.money -= itemInfo.promotion;
					Main.instance.obj_topBar.ShowMoneyEffect(-itemInfo.promotion);
					// The new job and its full count are set before the save so the saved data
					// carries them.
					PlayerManager.Instance.playerData.playerJob.jobIndex = itemInfo.id;
					PlayerManager.Instance.playerData.playerJob.jobNum = itemInfo.num;
					Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo,new DelegateGameNetCallBack(OnUnlockJobComplete));

				} else {
					WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
				}
			} else {
				WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_JOB_BEFORE_OVER);
			}
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_JOB_CANNOT_UNLOCK);
		}
	}
	void OnBeginJobComplete(Header header,string s){
		if (header.code == 0) {
			ChangePlayerInfoResp changePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if (changePlayerInfoResp.data == 0) {
				// The header's server time resyncs DateTimeUtils on every confirmed save.
				DateTimeUtils.instance.initDefaultDateTime (header.time);
				// On success only the remaining count is refreshed; the buttons keep their state
				// until InitData runs again.
				text_info1.text = StaticText.TIPS_INFO [1] + PlayerManager.Instance.playerData.playerJob.jobNum;
				return;
			}
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, header.desc);
		}
		// A refused save gives the job back.
		PlayerManager.Instance.playerData.playerJob.jobNum ++;
	}

	void OnUnlockJobComplete(Header header,string s){
		if (header.code == 0) {
			ChangePlayerInfoResp changePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if (changePlayerInfoResp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime (header.time);
				Main.instance.UpdateTopBar ();
				PopUpManager.instance.ShowPopUp ("恭喜升职！", "职位提升为" + itemInfo.title, OnYes,OnYes);
				return;
			}
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, header.desc);
		}
		// A refused unlock gives the money back and keeps the job before it, used up.
		PlayerManager.Instance.SelfInfo.money += itemInfo.promotion;
		PlayerManager.Instance.playerData.playerJob.jobIndex = itemInfo.id - 1;
		PlayerManager.Instance.playerData.playerJob.jobNum = 0;
		Main.instance.UpdateTopBar ();
	}
	void OnYes(){
	}
}
