/*
 * Shows one video thumbnail, locked while its state is 0 or 1 and playable otherwise. SetImage
 * loads the icon from a saved file. Buying asks for confirmation, then takes the coins at once,
 * marks the video as state 2 in the player's list and plays an unlock effect. Only a confirmed
 * save gives the thumbnail its unlocked look.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Pfb_Movie_Thumbnail : MonoBehaviour {
	public Image img_icon;
	public Button btn_play;
	public Image img_lock;
	public Text text_moviePrice;
	public Text text_movieName;
	public Material myMaterial;
	int index;
	string iconSavePath;


	PlayerVideoItemData playerVideo;
	NewStoryVideoInfo VideoData;
	/// <summary>
	/// False while LoadIcon reads the file, true once the sprite is set.
	/// </summary>
	public bool loadImageOK;

	public GameObject FX_Parent;
	public GameObject FX_UnLock;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}
	public void InitData(PlayerVideoItemData _playerData,NewStoryVideoInfo _videoData,int _index){
		playerVideo = _playerData;
		VideoData = _videoData;
		index = _index;
		text_movieName.text = VideoData.title;
		text_moviePrice.text = string.Empty + VideoData.price;
		if (playerVideo.State == 0 || playerVideo.State == 1) {
			img_icon.material = myMaterial;
			btn_play.gameObject.SetActive (false);
			img_lock.gameObject.SetActive (true);
		} else {
			img_icon.material = null;
			btn_play.gameObject.SetActive (true);
			img_lock.gameObject.SetActive (false);
		}
	}

	public void SetImage(string _savePath){
		iconSavePath = _savePath;
		StartCoroutine(LoadIcon ());
	}
	public void SetDownNum(string _s){
	}
	IEnumerator LoadIcon (){
		Debug.Log ("LoadIcon " + iconSavePath);
		loadImageOK = false;
		WWW www = new WWW ("file://" + iconSavePath);
		while (!www.isDone) {
			yield return 0;
		}
		Texture2D newTexture = www.texture;
		www.Dispose ();
		// The sprite and texture made for the previous icon are freed.
		if (img_icon.overrideSprite != null) {
			Destroy (img_icon.overrideSprite.texture);
			Destroy (img_icon.overrideSprite);
		}
		img_icon.overrideSprite = Sprite.Create (newTexture, new Rect (0, 0, newTexture.width, newTexture.height), Vector2.zero);
		// A new sprite does not change the material, so the choice made in InitData stands; state
		// 0 gets myMaterial again here.
		if (playerVideo.State == 0) {
			img_icon.material = myMaterial;
		}
		loadImageOK = true;
	}
	public void OnClick_Play(){
		// The tutorial step at progress 110 runs before the canClick check, so it moves on even
		// when clicks are blocked.
		if (Main.instance.panel_newMainMenu.isTutorial && Main.instance.gameMainProgress == 110) {
			Main.instance.gameSubProgress = 1;
			Main.instance.panel_introduce.Event_PointerClick ();
		}
		if (!ToolFunc.canClick) {
			return;
		}
		Debug.Log ("OnClick_Play " + VideoData.name );
		Main.instance.panel_movieList.gameObject.SetActive (false);
		Main.instance.ShowPanelMovie (VideoData, Panel_Movie.MOVIE_TYPE_3);
	}
	public void OnClick_Buy(){
		Debug.Log ("OnClick_Buy");
		PopUpManager.instance.ShowPopUp ("解锁", "解锁视频需要花费<color=#f1b741>" + VideoData.price + "</color>金币，是否继续？", OnYes,OnNo);
	}
	public void OnYes(){
		if (PlayerManager.Instance.SelfInfo.money >= VideoData.price) {
			PlayerManager.Instance.SelfInfo.money -= VideoData.price;
			ChangePlayerVideoState (VideoData);
			ToolFunc.RemoveAllChild (FX_Parent.transform);
			// Old effects under FX_Parent are cleared first, and the copy is destroyed after the
			// particle length that ToolFunc reports, so repeated buys do not stack effects.
			float moneyFXLength = ToolFunc.ParticleSystemLength (FX_UnLock.transform);
			GameObject fxGO = Instantiate (FX_UnLock);
			// Local position and scale are reset after parenting so the effect sits at FX_Parent's
			// origin at its own size.
			fxGO.transform.parent = FX_Parent.transform;
			fxGO.transform.localPosition = Vector3.zero;
			fxGO.transform.localScale = Vector3.one;
			Destroy (fxGO, moneyFXLength);
			Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo,new DelegateGameNetCallBack(OnBuyItemComplete));
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
		}
	}
	public void OnNo(){
	}

	void OnBuyItemComplete(Header header,string s){
		if (header.code == 0) {
			ChangePlayerInfoResp changePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if (changePlayerInfoResp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime (header.time);
				Main.instance.UpdateTopBar ();
				img_lock.gameObject.SetActive (false);
				img_icon.material = null;
				btn_play.gameObject.SetActive (true);
				WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
			}
		}
	}

	/// <summary>
	/// Matches by girl id and by the video name compared as a string, and sets every match to state
	/// 2, which InitData treats as unlocked.
	/// </summary>
	private void ChangePlayerVideoState(NewStoryVideoInfo nsvi){
		List<PlayerVideoItemData> _datas = PlayerManager.Instance.playerData.playerVideo;
		if (_datas != null && _datas.Count > 0) {
			for (int i = 0; i < _datas.Count; i++) {
				if (_datas[i].girlID == nsvi.girlId && _datas[i].videoName.ToString().Equals(nsvi.name)) {
					_datas [i].State = 2;
					PlayerManager.Instance.playerData.playerVideo = _datas;
				}
			}
		}
	}
}
