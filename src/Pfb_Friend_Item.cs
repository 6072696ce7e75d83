/*
 * Builds one post in a friend feed from an array of HPTree nodes: node 1 holds the girl's text,
 * picture data and the player's reply choices, and node 0 lists the replies already shown and the
 * experience reward. InitData lays out the picture, the reply rows and the item height in one
 * pass, and starts a picture download when there is one. The player picks a reply through
 * OnClick_Reply and OnClick_ChooseReplay. Once the server accepts it, FriendReply waits out the
 * rest of a fixed delay counted from playerData.l_time and then adds the girl's answer. All rows
 * share the running _replyY offset, which only moves down.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_Friend_Item : MonoBehaviour {
	public Text text_girlText;
	public Image[] img_girlPic;
	public RectTransform rt_girlTextDown;
	public RectTransform rt_friendBg;
	public Image img_Line;
	public Text text_info0_num;
	public Text text_info1_num;
	public Image img_replyBg;
	public Button btn_reply;

	public GameObject pfb_friendHead_Item;
	public Transform tf_addFriendHead;

	public GameObject pfb_friendReply_Item;
	public Transform tf_friendReply;

	/// <summary>
	/// Indexed by the numbers stored in friendMap arrays, so every friendMap entry must be a valid
	/// index into this array.
	/// </summary>
	HPTree<FriendDataItem>[] friendData;
	public DownFile downFile;

	public float itemH;

	bool hasImage;
	Sprite spr_img;

	PlayerFriendData playerData;

	/// <summary>
	/// Y offset of the next reply row; each added row lowers it by 80, and InitData takes the
	/// layout sizes from its final value.
	/// </summary>
	int _replyY;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void InitData(HPTree<FriendDataItem>[] _data,PlayerFriendData _playerData){
		friendData = _data;
		playerData = _playerData;
		text_girlText.text = friendData [1].Data.friendTextData;
		for (int i=0; i<img_girlPic.Length; i++) {
			img_girlPic [i].gameObject.SetActive (false);
		}
		// A picData of "-1" means no picture; otherwise the part before the first '|' is parsed as
		// the photo id, and int.Parse throws if that part is not a number.
		if (!friendData [1].Data.picData.Equals ("-1")) {
			hasImage = true;
			string[] imgArr = friendData [1].Data.picData.Split ('|');
			NewPhotoInfo npi = ToolFunc.searchNewPhoto (int.Parse (imgArr [0]));
			downFile = new DownFile ();
			downFile.downIndex = 0;
			downFile.downUrl = Config.downLoadURL;
			downFile.downFolder = "/" + npi.url;
			downFile.downFileName = npi.name + ".png";
			DownManager.instance.InitDown (downFile.downUrl, downFile.downFolder, downFile.downFileName, new DownManager.OnDown (OnDown),new DownManager.OnDownComplete (OnDownOneComplete), false);
		} else {
			hasImage = false;
			// Without a picture, the text and the background move up to fixed positions in place
			// of the picture's space.
			rt_girlTextDown.anchoredPosition =  new Vector2 (rt_girlTextDown.anchoredPosition.x, -110f);
			rt_friendBg.anchoredPosition =  new Vector2 (rt_friendBg.anchoredPosition.x, -150f);
		}

		_replyY = 0;
		// Each listed reply gets a row, plus one more row for the first node of its own friendMap
		// when it has one, so a reply with a follow-up takes 160.
		for (int i=0; i<friendData [0].Data.friendMap.Length; i++) {
			AddFriendReply (friendData [friendData [0].Data.friendMap [i]].Data, _replyY);
			_replyY -= 80;
			if (friendData [friendData [0].Data.friendMap [i]].Data.friendMap != null) {
				Debug.Log (string.Empty + friendData [friendData [0].Data.friendMap [i]].Data.friendMap [0]);
				AddFriendReply (friendData [friendData [friendData [0].Data.friendMap [i]].Data.friendMap [0]].Data, _replyY);
				_replyY -= 80;
			}
		}
		_replyY -= 160;

		// An i_id of -1 means the player has not replied yet, so the button is offered and the
		// count shows only the existing replies; otherwise the player's reply is counted and added
		// as a row.
		if (playerData.i_id == -1) {
			btn_reply.gameObject.SetActive (true);
			text_info0_num.text = "（"+friendData [0].Data.friendMap.Length+"）";
		} else {
			btn_reply.gameObject.SetActive (false);
			text_info0_num.text = "（"+(friendData [0].Data.friendMap.Length+1)+"）";
			AddFriendReply (friendData [friendData [1].Data.friendMap [playerData.i_id]].Data, _replyY);
			// The girl's answer goes on the line below the player's reply.
			_replyY -= 80;
			// If the answer has not been given yet, the wait restarts from the saved time;
			// otherwise the answer is added at once.
			if (!playerData.r) {
				StartCoroutine (FriendReply ());
			} else {
				AddFriendReply (friendData [friendData [1].Data.friendMap [playerData.i_id]].Nodes [0].Data, _replyY);
			}
		}
		text_info1_num.text = "（"+friendData [0].Data.addExp+"）";
		RectTransform rt = tf_friendReply.GetComponent<RectTransform> ();
		var rt_x = rt.anchoredPosition.x;
		var rt_y = _replyY / 2;
		Debug.Log ("_rtY " + rt_y);
		rt.anchoredPosition = new Vector2 (rt_x,rt_y);

		var rt_width = rt.sizeDelta.x;
		var rt_height = -_replyY;
		rt.sizeDelta = new Vector2 (rt_width,rt_height);

		rt = img_replyBg.GetComponent<RectTransform> ();
		rt_width = rt.sizeDelta.x;
		rt_height = -_replyY+80;
		rt.sizeDelta = new Vector2 (rt_width,rt_height);

		rt = img_Line.GetComponent<RectTransform> ();
		rt_width = rt.sizeDelta.x;
		if (hasImage) {
			rt_height = -_replyY+300;
		}else{
			rt_height = -_replyY+100;
		}
		rt.sizeDelta = new Vector2 (rt_width,rt_height);
		if (hasImage) {
			itemH = -_replyY+500;
		}else{
			itemH = -_replyY+300;
		}
	}

	IEnumerator FriendReply(){
		long _nowTime = DateTimeUtils.instance.getCurrentDateTimeLong ();
		// The remaining wait is 300000 minus the time since l_time, and the integer division by
		// 1000 happens before the float cast. Example: 120000 elapsed leaves 180000, which gives a
		// 180 second wait.
		long _smsReplyTime = 300000L - (_nowTime - playerData.l_time);
		Debug.Log ("FriendReply " + friendData [friendData [1].Data.friendMap [playerData.i_id]].Nodes [0].Data.friendTextData + " _smsReplyTime " + (_smsReplyTime/1000));
		yield return new  WaitForSeconds ((float)(_smsReplyTime/1000));
		AddFriendReply (friendData [friendData [1].Data.friendMap [playerData.i_id]].Nodes [0].Data, _replyY);
		// Setting r before the save makes a later InitData add the answer straight away instead of
		// waiting again.
		playerData.r = true;
		Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo,new DelegateGameNetCallBack(OnSaveGirlReplay));
	}

	public void OnDown(string _s,float _f){
	}

	public void OnDownOneComplete(){
		Debug.Log ("OnDownOneComplete ");
		string photoPath = Application.persistentDataPath + downFile.downFolder + "/" + downFile.downFileName;
		StartCoroutine (LoadResImage (photoPath));
	}
	IEnumerator LoadResImage (string _imgSavePath){
		//创建文件读取流
		WWW www = new WWW ("file://" + _imgSavePath);

		//文件读取完了，就会返回，所以这里需要yield
		while (!www.isDone) {
			yield return 0;
		}
		Texture2D newTexture = www.texture;
		www.Dispose ();
		img_girlPic[0].gameObject.SetActive (true);
		// The sprite covers the whole texture with a bottom-left pivot and is kept in spr_img so
		// OnClick_ShopPhoto can pass it on.
		spr_img = Sprite.Create (newTexture, new Rect (0, 0, newTexture.width, newTexture.height), Vector2.zero);
		img_girlPic  [0].overrideSprite = spr_img;
	}
	void AddFriendReply(FriendDataItem _data,int _y){
		// Role indexes 0 and 1 get no head icon; every other speaker adds a head item built from
		// its role index.
		if (_data.role0Index != 0 && _data.role0Index != 1 ) {
			GameObject _go = GameObject.Instantiate (pfb_friendHead_Item);
			ToolFunc.AddChild (_go.transform, tf_addFriendHead);
			Pfb_FriendHead pfbFH = _go.GetComponent <Pfb_FriendHead>();
			pfbFH.InitData (_data.role0Index);
		}
		GameObject _go1 = GameObject.Instantiate (pfb_friendReply_Item);
		ToolFunc.AddChild (_go1.transform, tf_friendReply);
		Pfb_FriendReply_Item pfbFR = _go1.GetComponent <Pfb_FriendReply_Item>();
		RectTransform rt = pfbFR.GetComponent<RectTransform> ();
		rt.anchoredPosition = new Vector2 (rt.anchoredPosition.x,_y);
			pfbFR.InitData (_data.role0Index,GetFriendReply(_data));
	}
	/// <summary>
	/// Builds a rich-text line of speaker, an optional 回复 target, a full-width colon and the text;
	/// role index 1 is the player's nickname, and other indexes read StaticText.FRIEND_NAME.
	/// Example: role0Index 2 and role1Index 1 give FRIEND_NAME[2] in cyan, 回复, the nickname in
	/// cyan, the colon, then the text.
	/// </summary>
	string GetFriendReply(FriendDataItem _data){
		string _s = string.Empty;
		Debug.Log (string.Empty + _data.role0Index + " " + _data.role1Index);
		if (_data.role0Index == 1) {
			_s = _s +"<color=#00FFFF>" + PlayerManager.Instance.SelfInfo.nickname + "</color>";
		}else{
			_s = _s +"<color=#00FFFF>" + StaticText.FRIEND_NAME[_data.role0Index] + "</color>";
		}
		if (_data.role1Index == -1) {
			_s += "：";
		}else if (_data.role1Index == 1) {
			_s = _s +"回复<color=#00FFFF>" + PlayerManager.Instance.SelfInfo.nickname + "</color>：";
		}else{
			_s = _s +"回复<color=#00FFFF>" + StaticText.FRIEND_NAME[_data.role1Index] + "</color>：";
		}
		_s += _data.friendTextData;
		return _s;
	}

	public void OnClick_Reply(){
		Debug.Log ("OnClick_Reply ");
		// The choices are the texts of node 1's friendMap entries in order, so the index handed
		// back to OnClick_ChooseReplay points into the same list.
		string[] friendReplyText = new string[friendData [1].Data.friendMap.Length];
		for (int i = 0; i < friendReplyText.Length; i++) {
			friendReplyText [i] = friendData [friendData [1].Data.friendMap [i]].Data.friendTextData;
		}

		Main.instance.ShowPanelChooseText (friendReplyText, OnClick_ChooseReplay, null);
	}
	int chooseIndex;
	public void OnClick_ChooseReplay(int _index){
		Main.instance.panel_chooseText.gameObject.SetActive (false);
		// One reply a post: the button is away unless the save is refused.
		btn_reply.gameObject.SetActive (false);
		chooseIndex = _index;
		// i_id and l_time are set before the save so the saved data records the choice and the
		// start of the answer delay.
		playerData.i_id = chooseIndex;
		playerData.l_time = DateTimeUtils.instance.getCurrentDateTimeLong ();
		EffectManager.instance.ShowHeartMove (btn_reply.GetComponent<RectTransform> (),Main.instance.obj_topBar.obj_heartEffect.GetComponent<RectTransform> (),friendData [friendData [1].Data.friendMap [_index]].Data.addExp);
		Debug.Log ("回复 ： "+ friendData [friendData [1].Data.friendMap [_index]].Data.friendTextData);
		Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo,new DelegateGameNetCallBack(OnSaveReplay));
	}

	public void OnClick_ShopPhoto(){
		if (spr_img != null) {
			Main.instance.ShowPanelShowPhoto (spr_img);
		}
	}

	void OnSaveReplay(Header header,string s){
		if (header.code == 0) {
			ChangePlayerInfoResp changePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if (changePlayerInfoResp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime (header.time);
				SoundManager.instance.PlayNewAUD (5,false);
				// Only a confirmed save adds the player's row and starts the answer wait.
				AddFriendReply (friendData [friendData [1].Data.friendMap [chooseIndex]].Data, _replyY);
				_replyY -= 80;
				text_info0_num.text = "（"+(friendData [0].Data.friendMap.Length+1)+"）";
				StartCoroutine (FriendReply ());
			}
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, header.desc);
			btn_reply.gameObject.SetActive (true);
		}
	}
	void OnSaveGirlReplay(Header header,string s){
		if (header.code == 0) {
			ChangePlayerInfoResp changePlayerInfoResp = JsonParser.ToObject<ChangePlayerInfoResp> (s);
			if (changePlayerInfoResp.data == 0) {
				DateTimeUtils.instance.initDefaultDateTime (header.time);
			}
		} else {
			WarningManager.instance.ShowWarning (WarningManager.WARNING_TYPE_0, header.desc);
		}
	}
}
