/*
 * Shows one photo with its price and a locked or unlocked look, loads its icon from a local file,
 * and lets the player unlock it for coins. InitData picks the lock overlay and icon material from
 * the player's unlock flag. OnClick_Buy asks for confirmation, and OnYes deducts money locally,
 * marks the photo unlocked in PlayerManager and sends the player info. OnBuyItemComplete removes
 * the lock look once the server reports success. Clicking the photo passes the loaded sprite to
 * Main.ShowPanelShowPhoto.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_Photo_Item : MonoBehaviour {
	public Image img_icon;
	public Image img_lock;
	public Text text_moviePrice;

	private int playerPhotoListIndex;
	private int playerPhotoIndex;
	private string iconSavePath;
	private PlayerPhotoData playerVideo;
	private NewPhotoInfo photoData;
	private Sprite spr_img;
	public Material myMaterial;
	public bool loadImageOK;


	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void InitData(PlayerPhotoData _playerData,NewPhotoInfo _photoData,int _photoListIndex,int _photoIndex){
		playerVideo=_playerData;
		photoData=_photoData;
		playerPhotoListIndex = _photoListIndex;
		playerPhotoIndex = _photoIndex;
		text_moviePrice.text = string.Empty + photoData.price; 

		// Locked photos get myMaterial on the icon and show the lock image; unlocked photos use
		// the default material.
		if(playerVideo.isUnLock){
			img_icon.material = null;
			img_lock.gameObject.SetActive(false);
		}else{
			img_icon.material = myMaterial;
			img_lock.gameObject.SetActive(true);
		}
	}

	public void SetImage(string _savePath){
		iconSavePath = _savePath;
		StartCoroutine (LoadIcon ());
	}

	public void SetDownNum(string _s){
	}

	IEnumerator LoadIcon() {
		Debug.Log ("LoadIcon " + iconSavePath);
		loadImageOK = false;
		WWW www = new WWW ("file://" + iconSavePath);
		while (!www.isDone) {
			yield return 0; 
		}
		Texture2D newTexture = www.texture;
		spr_img = Sprite.Create (newTexture, new Rect (0, 0, newTexture.width, newTexture.height), Vector2.zero);
		img_icon.overrideSprite = spr_img;
		// Keeps the locked material on the icon after the sprite is replaced.
		if(!playerVideo.isUnLock){
			img_icon.material = myMaterial;
		}
		loadImageOK = true;
	}

	public void OnClick_Play () {
		Debug.Log (string.Empty + photoData.id);
		// spr_img is set only when LoadIcon finishes, so a click before then shows nothing.
		if(spr_img != null){
			Main.instance.ShowPanelShowPhoto(spr_img);
		}
		// When the tutorial flag is on and gameMainProgress equals 45, the click is also forwarded
		// to the introduce panel.
		if(Main.instance.panel_newMainMenu.isTutorial&&Main.instance.gameMainProgress==45){
			Main.instance.panel_introduce.Event_PointerClick();
		}
	}

	public void OnClick_Buy(){
		Debug.Log ("OnClick_Buy");

		PopUpManager.instance.ShowPopUp("解锁", "解锁照片需要花费<color=#f1b741>"+photoData.price+"</color>金币，是否继续？",OnYes,OnNo);
	}

	void OnYes(){
		// Money and the unlock flag change locally before the request is sent; the lock look is
		// cleared only in OnBuyItemComplete.
		if(PlayerManager.Instance.SelfInfo.money>=photoData.price){
			PlayerManager.Instance.SelfInfo.money-=photoData.price;
			
			Main.instance.obj_topBar.ShowMoneyEffect(-photoData.price);
			// The two indexes given to InitData locate this photo's record inside PlayerManager's
			// data.
			PlayerManager.Instance.playerData.playerPhotoList[playerPhotoListIndex].photoData[playerPhotoIndex].isUnLock=true;
			
			Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo, OnBuyItemComplete);
			
		}else{
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
		}
	}

	void OnNo(){
		
	}

	private void OnBuyItemComplete(Header header, string s){
		// Success needs both header.code == 0 and a response data value of 0; otherwise nothing on
		// screen changes.
		if (header.code == 0) {
			ChangePlayerInfoResp ret = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if(ret.data==0){
				
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				Main.instance.UpdateTopBar();
				img_lock.gameObject.SetActive(false);
				img_icon.material=null;
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}
}
