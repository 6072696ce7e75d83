/*
 * Runs the main menu screen: it shows or hides its top and down bars, buttons and highlight
 * effects, scrolls a random tip, and sends button clicks on to other panels through Main. Outside
 * the tutorial, a click only acts after the down bar's EventOpen has called SetOpen. The click
 * then plays the move-out animations and registers an EventOpen* method on the down bar's
 * EventClose, so the target panel opens only after the bar has left. The OpenTut_* methods hide
 * everything, dim the screen and reveal a single highlighted button. In tutorial mode, a click
 * whose Main.instance.gameMainProgress matches a fixed step number opens its target at once.
 */
using UnityEngine;
using UnityEngine.UI;


using DG.Tweening;


public class Panel_MainMenu : MonoBehaviour
{
	public GameObject obj_panelBlack;
	public Text text_level;
	public Text text_playerName;
	public Image img_playerHead;

	public GameObject obj_topBar;
	public GameObject obj_leftBar;
	public GameObject obj_downBar;

	public Button btn_sign;
	public Animator anim_sign;
	public Button btn_task;
	public GameObject obj_taskEffect;
	public Button btn_movie;
	public GameObject obj_movieEffect;
	public Button btn_photo;
	public GameObject obj_photoEffect;
	public Image img_photoTop;
	public Button btn_job;
	public GameObject obj_jobEffect;
	public Button btn_phone;
	public GameObject obj_phoneEffectMsg;
	public GameObject obj_phoneEffectCall;
	public Button btn_sms;
	public Button btn_friend;
	public Button btn_phoneList;
	public Button btn_shop;
	public Button btn_bag;

	public Image img_tips;
	public Text text_tips;
	public RectTransform rt_tipsEnd;

	/// <summary>
	/// Fetched in Awake from obj_topBar and obj_downBar; showing or hiding a bar is done through
	/// these animators' gameObjects.
	/// </summary>
	Animator anim_topBar;
	Animator anim_downBar;

	/// <summary>
	/// OnClick_Phone checks isNewMsg and isNewPhone before anything else to redirect the click;
	/// Awake and OpenAllUI clear all three, and nothing in this class sets them true.
	/// </summary>
	public bool isNewMovie;
	public bool isNewMsg;
	public bool isNewPhone;

	/// <summary>
	/// Set true only by SetOpen and cleared by Awake and UI_MoveOut; every non-tutorial click is
	/// ignored while it is false, so clicks during a transition do nothing.
	/// </summary>
	bool isOpen;
	/// <summary>
	/// Set by each OpenTut_* method; nothing in this class clears it.
	/// </summary>
	public bool isTutorial;
	/// <summary>
	/// Whether the sms, friend and phone-list sub-buttons are expanded; OnClick_Phone toggles it.
	/// </summary>
	public bool openPhone;

	/// <summary>
	/// The animators must be cached before CloseAllUI runs, because CloseAllUI dereferences
	/// anim_topBar and anim_downBar; the panel therefore starts with everything hidden.
	/// </summary>
	void Awake ()
	{
		anim_topBar = obj_topBar.GetComponent <Animator> ();
		anim_downBar = obj_downBar.GetComponent <Animator> ();
		isOpen = false;
		
		isNewMovie = false;
		isNewPhone = false;
		isNewMsg = false;

		CloseAllUI ();
	}

	/// <summary>
	/// Clears the pending flags, shows both bars and the main buttons with every highlight effect
	/// and the photo overlay off, keeps the phone sub-buttons collapsed because openPhone was just
	/// set false, and starts the tip ticker.
	/// </summary>
	public void OpenAllUI ()
	{
		isNewMovie = false;
		isNewPhone = false;
		isNewMsg = false;
		openPhone = false;
		
		obj_panelBlack.gameObject.SetActive (false);

		anim_topBar.gameObject.SetActive (true);
		anim_downBar.gameObject.SetActive (true);

		btn_task.gameObject.SetActive (true);
		obj_taskEffect.SetActive (false);
		btn_movie.gameObject.SetActive (true);
		obj_movieEffect.SetActive (false);
		btn_photo.gameObject.SetActive (true);
		img_photoTop.gameObject.SetActive (false);
		obj_photoEffect.SetActive (false);
		btn_job.gameObject.SetActive (true);
		obj_jobEffect.SetActive (false);
		btn_phone.gameObject.SetActive (true);
		obj_phoneEffectMsg.SetActive (false);
		obj_phoneEffectCall.SetActive (false);
		
		SetPhoneButton (openPhone);

		btn_sign.gameObject.SetActive (true);
		btn_shop.gameObject.SetActive (true);
		btn_bag.gameObject.SetActive (true);
		
		img_tips.gameObject.SetActive (true);
		ChangeTips ();
	}

	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so the index runs from 0 to Length-1.
	/// DOKill stops the previous tween so repeated calls don't stack. The text jumps to anchored x
	/// 310, then tweens its world x to rt_tipsEnd over 10 seconds, and completion calls ChangeTips
	/// again, giving an endless loop that shows a new tip each pass.
	/// </summary>
	public void ChangeTips ()
	{
		Debug.Log ("ChangeTips!!!");
		text_tips.text = StaticText.MAINMENU_TIPS [Random.Range (0, StaticText.MAINMENU_TIPS.Length)];

		RectTransform rt = text_tips.transform.GetComponent <RectTransform> ();
		rt.anchoredPosition = new Vector2 (310, rt.anchoredPosition.y);
		rt.DOKill ();
		rt.DOMoveX (rt_tipsEnd.position.x, 10f).OnStepComplete (() => {
			ChangeTips ();
		});
	}

	/// <summary>
	/// Leaves isTutorial unchanged; the phone sub-buttons collapse through SetPhoneButton, since
	/// openPhone was just set false.
	/// </summary>
	public void CloseAllUI ()
	{
		openPhone = false;
		obj_panelBlack.gameObject.SetActive (false);

		anim_topBar.gameObject.SetActive (false);
		anim_downBar.gameObject.SetActive (false);

		btn_sign.gameObject.SetActive (false);
		btn_task.gameObject.SetActive (false);
		btn_movie.gameObject.SetActive (false);
		btn_photo.gameObject.SetActive (false);
		btn_job.gameObject.SetActive (false);
		btn_phone.gameObject.SetActive (false);
		obj_phoneEffectMsg.SetActive (false);
		obj_phoneEffectCall.SetActive (false);
		SetPhoneButton (openPhone);
		btn_shop.gameObject.SetActive (false);
		btn_bag.gameObject.SetActive (false);

		img_tips.gameObject.SetActive (false);
	}

	/// <summary>
	/// Shows or hides the three phone sub-buttons together.
	/// </summary>
	void SetPhoneButton (bool _open)
	{
		btn_sms.gameObject.SetActive (_open);
		btn_friend.gameObject.SetActive (_open);
		btn_phoneList.gameObject.SetActive (_open);
	}

	/// <summary>
	/// Each OpenTut_* method follows this pattern: activate the panel, hide everything through
	/// CloseAllUI, set isTutorial, dim with obj_panelBlack, then reveal only the button being
	/// taught together with its effect.
	/// </summary>
	public void OpenTut_Task ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_task.gameObject.SetActive (true);
		obj_taskEffect.gameObject.SetActive (true);
	}

	public void OpenTut_PhotoList ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_photo.gameObject.SetActive (true);
		img_photoTop.gameObject.SetActive (false);
		obj_photoEffect.gameObject.SetActive (true);
	}

	/// <summary>
	/// The call effect is used here, while OpenTut_Sms and OpenTut_Friend light the message effect
	/// on the same phone button.
	/// </summary>
	public void OpenTut_Phone ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_phone.gameObject.SetActive (true);
		obj_phoneEffectCall.SetActive (true);
	}

	public void OpenTut_Sms ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_phone.gameObject.SetActive (true);
		
		obj_phoneEffectMsg.SetActive (true);
	}

	public void OpenTut_Friend ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_phone.gameObject.SetActive (true);
		
		obj_phoneEffectMsg.SetActive (true);
	}

	public void OpenTut_Job ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_job.gameObject.SetActive (true);
		obj_jobEffect.gameObject.SetActive (true);
	}

	public void OpenTut_Movie ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_movie.gameObject.SetActive (true);
		obj_movieEffect.gameObject.SetActive (true);
	}

	/// <summary>
	/// Besides the button, the down bar is shown and its move-in animation played; OpenTut_Bag does
	/// the same, and OpenTut_Sign does this for the top bar.
	/// </summary>
	public void OpenTut_Shop ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_shop.gameObject.SetActive (true);
		anim_downBar.gameObject.SetActive (true);
		anim_downBar.Play ("MainMenu_DownBar_MoveIn");
	}

	/// <summary>
	/// Scales the pressed object to 1.05 as press feedback; OnPointerUp_Button restores it to 1.
	/// </summary>
	public void OnPointerDown_Button (GameObject _obj)
	{
		RectTransform rt = _obj.transform.GetComponent <RectTransform> ();
		rt.localScale = new Vector3 (1.05f, 1.05f, 1.05f);
	}

	public void OnPointerUp_Button (GameObject _obj)
	{
		RectTransform rt = _obj.transform.GetComponent <RectTransform> ();
		rt.localScale = new Vector3 (1f, 1f, 1f);
	}

	public void OpenTut_Bag ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_bag.gameObject.SetActive (true);
		anim_downBar.gameObject.SetActive (true);
		anim_downBar.Play ("MainMenu_DownBar_MoveIn");
	}

	public void OpenTut_Sign ()
	{
		gameObject.SetActive (true);
		CloseAllUI ();

		isTutorial = true;

		obj_panelBlack.gameObject.SetActive (true);

		btn_sign.gameObject.SetActive (true);
		anim_topBar.gameObject.SetActive (true);
		anim_topBar.Play ("MainMenu_TopBar_MoveIn");
	}

	public void TopBarMoveIn ()
	{
		anim_topBar.gameObject.SetActive (true);
		anim_topBar.Play ("MainMenu_TopBar_MoveIn");
	}

	void Start ()
	{

	}

	void Update ()
	{

	}

	public void Init ()
	{

	}

	/// <summary>
	/// Registers SetOpen on the down bar's EventOpen, so isOpen becomes true only when that event
	/// fires. Rebind resets the sign animator before it plays GiftStop when the sign reward has
	/// been received, and Gift otherwise.
	/// </summary>
	public void UI_MoveIn ()
	{
		anim_topBar.Play ("MainMenu_TopBar_MoveIn");
		anim_downBar.Play ("MainMenu_DownBar_MoveIn");

		obj_downBar.GetComponent <EventOpen> ().SetOpenEvent (SetOpen);

		if (PlayerManager.Instance.playerData.playerSign.isReceive) {
			anim_sign.Rebind ();
			anim_sign.Play ("GiftStop");
		} else {
			anim_sign.Rebind ();
			anim_sign.Play ("Gift");
		}

		Main.instance.obj_topBar.ShowInMainMenu ();
	}

	/// <summary>
	/// isOpen is cleared at once, so further clicks are ignored while the bars move out.
	/// </summary>
	public void UI_MoveOut ()
	{
		isOpen = false;

		anim_topBar.Play ("MainMenu_TopBar_MoveOut");
		anim_downBar.Play ("MainMenu_DownBar_MoveOut");

		Main.instance.obj_topBar.Move_Out ();
	}

	/// <summary>
	/// At tutorial step 115 the sign panel opens at once with no move-out. Otherwise it opens only
	/// once isOpen is true, with the panel deferred until EventClose fires.
	/// </summary>
	public void OnClick_Sign ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 115) {
			EventOpenSign ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenSign);
		}
	}

	/// <summary>
	/// Random.Range(0, 4) returns 0 to 3, so the overlay shows one of the sprites m_photo0 to
	/// m_photo3.
	/// </summary>
	public void ChangePhoto ()
	{
		int temp = Random.Range (0, 4);
		if (temp <= 3) {
			img_photoTop.gameObject.SetActive (true);
			img_photoTop.overrideSprite = ToolFunc.loadSprite ("m_photo" + temp);
		} else {
			img_photoTop.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Order of priority: a new message routes to OnClick_Sms, then a new call routes to
	/// OnClick_PhoneListening, and only otherwise does the sub-button menu toggle. Tutorial steps
	/// 65, 80 and 95 each reveal a single sub-button and show introduction 9, 11 or 15. openPhone
	/// becomes true even when nothing is revealed, so the next click takes the collapse branch.
	/// </summary>
	public void OnClick_Phone ()
	{

		SoundManager.instance.PlayNewAUD (1, false);

		if (isNewMsg) {
			OnClick_Sms ();
		} else if (isNewPhone) {
			OnClick_PhoneListening ();

		} else {
			if (!openPhone) {
				openPhone = true;

				if (isTutorial) {
					if (Main.instance.gameMainProgress == 65) {
						btn_phoneList.gameObject.SetActive (true);
						Main.instance.ShowIntroduce (9, null);
					} else if (Main.instance.gameMainProgress == 80) {
						btn_sms.gameObject.SetActive (true);
						Main.instance.ShowIntroduce (11, null);
					} else if (Main.instance.gameMainProgress == 95) {
						btn_friend.gameObject.SetActive (true);
						Main.instance.ShowIntroduce (15, null);
					}
				} else {
					if (isOpen) {
						btn_phoneList.gameObject.SetActive (true);
						btn_sms.gameObject.SetActive (true);
						btn_friend.gameObject.SetActive (true);
					}
				}
			} else {
				openPhone = false;

				btn_phoneList.gameObject.SetActive (false);
				btn_sms.gameObject.SetActive (false);
				btn_friend.gameObject.SetActive (false);
			}
		}


	}

	/// <summary>
	/// At tutorial step 65 it first advances the introduction through Event_PointerClick and then
	/// opens the phone list directly; unlike the other handlers, it plays no click sound.
	/// </summary>
	public void OnClick_PhoneList ()
	{
		Debug.Log ("OnClick_PhoneList");

		if (isTutorial && Main.instance.gameMainProgress == 65) {
			Main.instance.panel_introduce.Event_PointerClick ();
			EventOpenPhoneList ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenPhoneList);
		}
	}

	/// <summary>
	/// Tutorial step 80 advances the introduction and opens directly; otherwise the open waits for
	/// the down bar to close.
	/// </summary>
	public void OnClick_Sms ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 80) {
			Main.instance.panel_introduce.Event_PointerClick ();
			EventOpenSms ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenSms);
		}
	}

	/// <summary>
	/// Has no tutorial branch, so it only works once isOpen is true.
	/// </summary>
	public void OnClick_PhoneListening ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenPhoneListening);
		}
	}

	public void OnClick_Friend ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 95) {
			Main.instance.panel_introduce.Event_PointerClick ();
			EventOpenFriend ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenFriend);
		}
	}

	/// <summary>
	/// Tutorial step 100 opens the job panel directly without advancing the introduction.
	/// </summary>
	public void OnClick_Job ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 100) {
			EventOpenJob ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenJob);
		}
	}

	/// <summary>
	/// Tutorial step 30 advances the introduction and opens the task panel directly.
	/// </summary>
	public void OnClick_NewTask ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 30) {
			Main.instance.panel_introduce.Event_PointerClick ();
			EventOpenNewTask ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenNewTask);
		}
	}

	/// <summary>
	/// At tutorial step 125 the move-out and deferred open run whether or not isOpen is set, unlike
	/// the steps that open directly.
	/// </summary>
	public void OnClick_Shop ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 125) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenShop);
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenShop);
		}
	}

	/// <summary>
	/// At tutorial step 120 it does the same as the shop tutorial branch, moving out regardless of
	/// isOpen.
	/// </summary>
	public void OnClick_Bag ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 120) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenBag);
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenBag);
		}
	}

	/// <summary>
	/// Tutorial step 45 advances the introduction and opens the photo list directly.
	/// </summary>
	public void OnClick_PhotoList ()
	{
		SoundManager.instance.PlayNewAUD (1, false);

		if (isTutorial && Main.instance.gameMainProgress == 45) {
			Main.instance.panel_introduce.Event_PointerClick ();
			EventOpenPhotoList ();
			return;
		}

		if (isOpen) {
			UI_MoveOut ();
			obj_downBar.GetComponent <EventClose> ().SetCloseEvent (EventOpenPhotoList);
		}
	}

	/// <summary>
	/// The EventOpen* methods run either directly from a tutorial branch or as the down bar's close
	/// callback; each hides this panel before Main shows the target.
	/// </summary>
	public void EventOpenSign ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelSign ();
	}

	public void EventOpenSms ()
	{
		gameObject.SetActive (false);
	}

	public void EventOpenPhoneListening ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelPhoneListening ();
	}

	public void EventOpenPhone ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelPhone ();
	}

	public void EventOpenPhoneList ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelPhoneList ();
	}

	public void EventOpenFriend ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelFriend ();
	}

	public void EventOpenJob ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelJob ();
	}

	public void EventOpenNewTask ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelNewTask ();
	}

	/// <summary>
	/// Opens the shop on its items tab.
	/// </summary>
	public void EventOpenShop ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelShop (Panel_Shop.SHOP_TYPE_ITEMS);
	}

	public void EventOpenBag ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelBag ();
	}

	public void EventOpenMovieList ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelMovieList ();
	}

	public void EventOpenPhotoList ()
	{
		gameObject.SetActive (false);

		Main.instance.ShowPanelPhotoList ();
	}
	
	/// <summary>
	/// Callback handed to the down bar's EventOpen in UI_MoveIn; it re-enables clicks.
	/// </summary>
	public void SetOpen ()
	{
		isOpen = true;
	}

	/// <summary>
	/// Level text is PLAYER_INFO[0] + level + PLAYER_INFO[1], so level 7 puts "7" between the two
	/// strings; the head sprite name is "login_head" + face, so face 3 loads "login_head3".
	/// </summary>
	public void UpdateTopBar ()
	{
		text_level.text = StaticText.PLAYER_INFO [0] + PlayerManager.Instance.SelfInfo.level + StaticText.PLAYER_INFO [1];
		text_playerName.text = PlayerManager.Instance.SelfInfo.nickname;
		img_playerHead.overrideSprite = ToolFunc.loadSprite ("login_head" + PlayerManager.Instance.SelfInfo.face);
	}
}
