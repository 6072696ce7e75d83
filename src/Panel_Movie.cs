/*
 * Plays story and intro videos through a Pfb_PlayMovie component, overlays timed dialogue lines on
 * top, and sends the player to the next screen when a video ends. Init hides every overlay, picks
 * a starting state from the movie type and hands the player three callbacks: OnClick_StopMov,
 * Event_PlayMovie and Event_OnMovieEnd. Event_PlayMovie starts playback and moves to state 1,
 * where Update steps through the dialogue list against the seek position. At the end, type 1
 * either offers a branch choice, chains to a next video through Init, or records progress and
 * saves it with Messager. Types 0, 2 and 3 return to the login or menu panels, and the item
 * handlers charge money and resume playback once the server confirms.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Movie : MonoBehaviour {

	/// <summary>
	/// Movie types chosen by the caller of Init. Type 0 shows the logo and ends at the login panel.
	/// Type 1 is a story video with dialogue, items and branches. Type 2 ends at the ZhenCang list
	/// and type 3 ends at the movie list.
	/// </summary>
	public const int MOVIE_TYPE_0 = 0;
	public const int MOVIE_TYPE_1 = 1;
	public const int MOVIE_TYPE_2 = 2;
	public const int MOVIE_TYPE_3 = 3;
	
	/// <summary>
	/// Update acts only on states 0, 1 and 3. Init sets 0 or 3 before playback (and 1 for type 0),
	/// and Event_PlayMovie sets 1 once playback starts.
	/// </summary>
	public const int MOVIE_STATE_0 = 0;
	public const int MOVIE_STATE_1 = 1;
	public const int MOVIE_STATE_2 = 2;
	public const int MOVIE_STATE_3 = 3;

	public int movieType;
	public int movieState;
	
	public Pfb_PlayMovie pfb_playMovie;
	public GameObject obj_panelUIBg;
	public Button btn_Play;
	public Button btn_Close;

	public GameObject obj_panelClick;
	public GameObject obj_panelTitle;
	public GameObject obj_title;
	public Animator anim_title;
	public Text text_title;

	public Text text_downMovie;

	public Image img_dialogBg0;
	public Image img_dialogBg1;
	public Text text_dialog0;
	public Text text_dialog1;

	public Image image_Logo;

	/// <summary>
	/// Set to 100 by Init for type 1 and lowered by one each frame while movieState is 0.
	/// </summary>
	private int dialogTime = 0;

	private NewStoryVideoInfo videoInfo;

	/// <summary>
	/// Index into videoDialogData of the line being waited for or shown. It becomes -1 after the
	/// last line, which stops Update's dialogue stepping for this video.
	/// </summary>
	private int videoDialogIndex = 0;

	private List<NewVideoDialogInfo> videoDialogData;

	/// <summary>
	/// -1 means the current video needs no item. Otherwise Init copies _video.item here.
	/// </summary>
	private int curVideoNeedItem = - 1;

	private NewItemInfo curVideoNeedItemInfo;

	private int curVideoItemTime = - 1;

	private string curVideoId;

	private bool showNeedItem = false;

	private bool isHaveItem = false;

	/// <summary>
	/// False while waiting for the current line's timeBegin, and true while that line is on screen
	/// until timeBegin plus timeDuration.
	/// </summary>
	private bool showDialog = false;

	private bool showClick = false;

	void Start () {
		
	}
	
	void Update () {
		// States 0 and 3 mirror the player's download text each frame. State 1 drives dialogue,
		// only for type 1 videos that have dialogue data.
		switch(movieState){
			case MOVIE_STATE_0:
				dialogTime --;
				text_downMovie.text = pfb_playMovie.s_downMovie;
				break;
			case MOVIE_STATE_3:
				text_downMovie.text = pfb_playMovie.s_downMovie;
				break;
			case MOVIE_STATE_1:
				if(videoDialogData != null && movieType == MOVIE_TYPE_1){
					if(videoDialogIndex != -1){
						if(!showDialog){
							// The seek position is divided by 1000 before it is compared with
							// timeBegin. A position of 2500 gives 2.5, so a line with timeBegin 2
							// appears on that frame.
							if(pfb_playMovie.mmt.GetSeekPosition() / 1000f >= videoDialogData[videoDialogIndex].timeBegin){
								showDialog = true;
								// roleIndex 0 uses dialogue box 0. Any other value uses box 1.
								if(videoDialogData[videoDialogIndex].roleIndex == 0){
									ShowDialog0(videoDialogData[videoDialogIndex].text);
								}else{
									ShowDialog1(videoDialogData[videoDialogIndex].text);
								}
							}
						}else{
							// A line hides once the scaled position reaches its end. For timeBegin
							// 2 and timeDuration 3 it closes at 5.0 (position 5000), then the
							// index moves on, or becomes -1 after the last entry.
							if(pfb_playMovie.mmt.GetSeekPosition() / 1000f >= videoDialogData[videoDialogIndex].timeBegin  + videoDialogData[videoDialogIndex].timeDuration){
								if(videoDialogIndex < videoDialogData.Count -1){
									videoDialogIndex++;
								}else{
									videoDialogIndex = -1;
								}
								showDialog = false;
								CloseAllDialog();
							}
						}
					}
				}
				if(Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE){
					return;
				}
				break;
		}
	}

	///////////领取道具

	void OnClick_BuyItem ()
	{
		Debug.Log("money " + PlayerManager.Instance.SelfInfo.money + " " + curVideoNeedItemInfo.price);
		// Money is deducted and the item id is added to playerBuyVideoItem locally before the
		// server call. OnUseItemComplete then resumes the video. If the player is short of money,
		// the panel closes and a warning shows instead.
		if(PlayerManager.Instance.SelfInfo.money >= curVideoNeedItemInfo.price){
			PlayerManager.Instance.SelfInfo.money -= curVideoNeedItemInfo.price;
			PlayerManager.Instance.playerData.playerBuyVideoItem.Add(curVideoNeedItemInfo.id);
			Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnUseItemComplete);
		}else{
			this.gameObject.SetActive(false);
			Main.instance.ShowPanelMainMenu();
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_MONEY);
		}
	}

	void OnUseItemComplete (Header header, string s)
	{
		// Both header.code and cResp.data must be 0. If the code is 0 but data is not, nothing
		// happens. On success the clock is reset from header.time, a tip naming the item appears,
		// and playback resumes with playMovieState set to 3, the value OnClick_StopMov treats as
		// pausable.
		if(header.code == 0){
			ChangePlayerInfoResp cResp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(cResp.data == 0){
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_TASK_ToUse[0] + curVideoNeedItemInfo.name + StaticText.TIPS_TASK_ToUse[1]);
				showNeedItem = true;
				isHaveItem = false;
				pfb_playMovie.ResumeMovie();
				pfb_playMovie.playMovieState = Pfb_PlayMovie.PM_STATE_3;
			}
		}else{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}
	
	/// <summary>
	/// Leaves the purchase prompt by closing this panel and returning to the main menu.
	/// </summary>
	void OnClick_CloseBuyItem ()
	{
		this.gameObject.SetActive(false);
		Main.instance.ShowPanelMainMenu();

	}
	/// <summary>
	/// Closes this panel and opens the shop on its items tab.
	/// </summary>
	void OnClick_GotoShop ()
	{
		this.gameObject.SetActive(false);
		Main.instance.ShowPanelShop(Panel_Shop.SHOP_TYPE_ITEMS);
	
	}

	///////////文字解说

	void ShowMovieDown ()
	{
		// Shows the title bar with the title itself hidden, so only the download text appears
		// while the video loads.
		obj_panelTitle.SetActive(true);
		obj_title.SetActive(false);
		ShowDownState();
	}

	void ShowDownState(){
		text_downMovie.gameObject.SetActive(true);
	}

	/// <summary>
	/// Rebind resets the animator so "Movie_Bar" restarts from its beginning on every call. A title
	/// of "-1" means no title and leaves the text empty.
	/// </summary>
	void ShowMovieTitle (string _s)
	{
		CloseAllDialog();
		obj_panelTitle.SetActive(true);
		obj_title.SetActive(true);
		anim_title.Rebind();
		anim_title.Play("Movie_Bar");
		ShowDownState();
		if(!_s.Equals(  "-1")){
			text_title.text = _s;
		}else{
			text_title.text = string.Empty;
		}
	}

	/// <summary>
	/// Closing both boxes first keeps only one dialogue box visible at a time.
	/// </summary>
	void ShowDialog0 (string _s)
	{
		CloseAllDialog();
		img_dialogBg0.gameObject.SetActive(true);
		Debug.Log("ShowDialog0：" + _s);
		text_dialog0.text = _s;
	}

	void ShowDialog1 (string _s)
	{
		CloseAllDialog();
		img_dialogBg1.gameObject.SetActive(true);
		Debug.Log("ShowDialog1：" + _s);
		text_dialog1.text = _s;
	
	}

	///////////PlayMovie

	public void Init(NewStoryVideoInfo _video, int _type){
		videoInfo = _video;
		movieType = _type;
		obj_panelClick.SetActive(false);
		obj_panelTitle.SetActive(false);
		obj_title.SetActive(false);
		text_downMovie.gameObject.SetActive(false);
		CloseAllDialog();
		obj_panelUIBg.SetActive(false);
		btn_Play.gameObject.SetActive(false);
		btn_Close.gameObject.SetActive(false);
		switch(movieType){
			case MOVIE_TYPE_0:
				movieState = MOVIE_STATE_1;
			Debug.Log("Application.platform:"+Application.platform);
				// For type 0, the title panel stays hidden on the iPhone player and the OSX editor
				// and is shown on every other platform.
				if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor){
					obj_panelTitle.SetActive(false);
					}else{
						obj_panelTitle.SetActive(true);
					}
				// Every movie type unloads the player's media before InitPlayMovie loads the new
				// video.
				pfb_playMovie.mmt.UnLoad();
				image_Logo.gameObject.SetActive(true);
				pfb_playMovie.InitPlayMovie(_video, true, false, null, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
				break;
			case MOVIE_TYPE_1:
				
				movieState = MOVIE_STATE_0;
				dialogTime = 100;
				videoDialogIndex = 0;
				showDialog = false;
				showClick = false;
				image_Logo.gameObject.SetActive(false);
				// A dialog value of "-1" means no subtitles. Leaving videoDialogData null turns
				// off the dialogue step in Update.
				if(!_video.dialog.Equals("-1")){
				
					videoDialogData = ToolFunc.GetVideoDialogInfo(_video.dialog, _video.girlId);
				}else{
					
					videoDialogData = null;
				}
				Debug.Log ("道具名称_video.item：" + _video.item);
				// The item id is compared as text against "-1". When an item is set, its info,
				// time and video name are kept and showNeedItem starts false. With no item,
				// showNeedItem is true at once.
				if(!_video.item.ToString().Equals("-1")){
					curVideoNeedItem = _video.item;
					curVideoNeedItemInfo = ToolFunc.searchNewItem(curVideoNeedItem);
					curVideoItemTime = _video.time;
					curVideoId = _video.name;
					showNeedItem = false;
					isHaveItem = false;
					Debug.Log("道具名称" + _video.item);
				}else{
					curVideoNeedItem = -1;
					showNeedItem = true;
				}
				Debug.Log("videoInfo.text:" + videoInfo.text);
				ShowMovieDown();
				pfb_playMovie.mmt.UnLoad();
			// Ids 0–6, 53–54 and 90–96 pass a list from GetGuideStoryVideoNext built with the
			// bounds (1, 7), (53, 55) and (90, 97). All other ids pass null.
			if(_video.id == 0 
				|| _video.id == 1
				|| _video.id == 2
				|| _video.id == 3
				|| _video.id == 4
				|| _video.id == 5
				|| _video.id == 6){
				List<DownFile> nextMovie = ToolFunc.GetGuideStoryVideoNext(1, 7);
				pfb_playMovie.InitPlayMovie(_video, false, true, nextMovie, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
			}else if(_video.id == 53 
				|| _video.id == 54){
				List<DownFile> nextMovie = ToolFunc.GetGuideStoryVideoNext(53, 55);
				pfb_playMovie.InitPlayMovie(_video, false, true, nextMovie, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
			}else if(_video.id == 90
				||_video.id == 91 
				|| _video.id == 92
				|| _video.id == 93
				|| _video.id == 94
				|| _video.id == 95
				|| _video.id == 96){
				List<DownFile> nextMovie = ToolFunc.GetGuideStoryVideoNext(90, 97);
				pfb_playMovie.InitPlayMovie(_video, false, true, nextMovie, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
			}else{
				pfb_playMovie.InitPlayMovie(_video, false, true, null, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
			}
				break;
			case MOVIE_TYPE_2:
				
				movieState = MOVIE_STATE_3;
				image_Logo.gameObject.SetActive(false);
				ShowMovieDown();
				// When downFirst is set, every coroutine on this component stops, including any
				// IE_PlayMovie still waiting.
				if(Main.instance.downFirst){
					StopAllCoroutines();
				}
				pfb_playMovie.mmt.UnLoad();
				pfb_playMovie.InitPlayMovie(_video, false, false, null, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
				break;
			case MOVIE_TYPE_3:
				movieState = MOVIE_STATE_3;
				image_Logo.gameObject.SetActive(false);
				ShowMovieDown();
				pfb_playMovie.mmt.UnLoad();
				pfb_playMovie.InitPlayMovie(_video, false, false, null, OnClick_StopMov, Event_PlayMovie, Event_OnMovieEnd, false);
				break;
			default:
				image_Logo.gameObject.SetActive(false);
				break;
		}
		
	}

	/// <summary>
	/// Shows the click-through panel. OnClick_ClickImage hides it again and resumes the movie.
	/// </summary>
	void ShowPanelClick ()
	{
		obj_panelClick.SetActive(true);
		showClick = true;
	}

	public void OnClick_ClickImage ()
	{
		obj_panelClick.SetActive(false);
		pfb_playMovie.ResumeMovie();
		pfb_playMovie.playMovieState = Pfb_PlayMovie.PM_STATE_3;
	}

	void CloseAllDialog ()
	{
		img_dialogBg0.gameObject.SetActive(false);
		img_dialogBg1.gameObject.SetActive(false);
	}

	/// <summary>
	/// Acts only when playMovieState is 3. It pauses the movie and shows the background, the play
	/// button and the close button. Every branch below shows the close button.
	/// </summary>
	public void OnClick_StopMov(){
		Debug.Log("OnClick_StopMov pfb_playMovie.playMovieState" + pfb_playMovie.playMovieState);
		if(pfb_playMovie.playMovieState == 3){
			pfb_playMovie.PauseMovie();
			obj_panelUIBg.SetActive(true);
			btn_Play.gameObject.SetActive(true);
				if(Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE){
					if(movieType != MOVIE_TYPE_1){
						btn_Close.gameObject.SetActive(true);
					}else{
						btn_Close.gameObject.SetActive(true);
					}
				}else{
					btn_Close.gameObject.SetActive(true);
				}
			
		}
	}

	/// <summary>
	/// Acts only when playMovieState is 4, hiding the overlay that OnClick_StopMov showed before
	/// resuming.
	/// </summary>
	public void OnClick_PlayMov(){
		if(pfb_playMovie.playMovieState == 4){
			obj_panelUIBg.SetActive(false);
			btn_Play.gameObject.SetActive(false);
			btn_Close.gameObject.SetActive(false);
			pfb_playMovie.ResumeMovie();
		}
	}

	/// <summary>
	/// 识别是否有视频并加载刷新完视频播放
	/// </summary>
	public void Event_PlayMovie(){
		// All four types do the same thing here. Any other movieType skips StartPlayMovie, but the
		// coroutine below still starts.
		switch(movieType){
			case MOVIE_TYPE_0:
				pfb_playMovie.StartPlayMovie();
				movieState = MOVIE_STATE_1;
				break;
			case MOVIE_TYPE_1:
				pfb_playMovie.StartPlayMovie();
				movieState = MOVIE_STATE_1;
				break;
			case MOVIE_TYPE_2:
				pfb_playMovie.StartPlayMovie();
				movieState = MOVIE_STATE_1;
				break;
			case MOVIE_TYPE_3:
				pfb_playMovie.StartPlayMovie();
				movieState = MOVIE_STATE_1;
				break;
		}
		StartCoroutine(IE_PlayMovie());
	}

	/// <summary>
	/// Hides the title panel one second after playback starts, so the bar from ShowMovieDown stays
	/// up for that first second.
	/// </summary>
	IEnumerator IE_PlayMovie(){
		yield return new WaitForSeconds(1);
		Debug.Log("IE_PlayMovie!!!");
		obj_panelTitle.SetActive(false);
		
	}

	/// <summary>
	/// The player is released first in every branch, before choosing the next screen.
	/// </summary>
	public void Event_OnMovieEnd(){
		pfb_playMovie.UnInit();
		switch(movieType){
			case MOVIE_TYPE_0:
			SoundManager.instance.PlayBackground(0);
				this.gameObject.SetActive(false);
				Main.instance.ShowPanelLogin();
				break;
			case MOVIE_TYPE_1:
			Debug.Log("videoInfo.branch : " + videoInfo.branch);
			Debug.Log("=== save video ===");

			// Test mode finds the entry with this video's name in the girl's list. A video that is
			// not last is marked played, unlocked now, and the next video unlocks MOVIETIME
			// minutes from now. The last video is marked unplayed and its own unlock is pushed out
			// by MOVIETIME.
			if(Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE){
				for(int i = 0; i < PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId].Count; i++){
					Debug.Log(PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].storyVideoName + " " + videoInfo.name);
					if(PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].storyVideoName.Equals(videoInfo.name)){
						if(i != PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId].Count -1){
							PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].isPlay = true;
							PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].unLockTime = 0;
							PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i + 1].unLockTime = DateTimeUtils.ConvertDataTimeLong(DateTimeUtils.instance.getCurrentDateTime().AddMinutes(Main.MOVIETIME));
							Debug.Log("save video :" + PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].videoIndex);
							Dictionary<string, object> curTestDate = new Dictionary<string, object>();
							curTestDate.Add("time", DateTimeUtils.instance.getCurrentDateTime().ToString());
							curTestDate.Add("videoName", PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].storyVideoName);
						}else{
							PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].isPlay = false;
							PlayerManager.Instance.playerData.testPlayerSotryVideoData[videoInfo.girlId][i].unLockTime = DateTimeUtils.ConvertDataTimeLong(DateTimeUtils.instance.getCurrentDateTime().AddMinutes(Main.MOVIETIME));
						}
					}
				}
			}
			// Choice labels come from choice split on '|', and OnChoose reads targets from branch
			// split the same way, so the same index pairs them. With choice "A|B", picking index 1
			// plays the second branch entry.
			if(!videoInfo.branch.Equals("-1")){
				
				string[] branch = videoInfo.choice.Split('|');
				Main.instance.ShowPanelChooseText(branch, OnChoose, OnChooseNull);
					if(!ToolFunc.VideoNameIsHaveInLevelData(videoInfo.girlId, int.Parse(videoInfo.name))){
						return;
					}
			}else{

				SoundManager.instance.PlayBackground(0);
					// A nextName other than "-1" is looked up by index and played at once as type
					// 1 on this panel. The method returns before any saving.
					if(!videoInfo.nextName.Equals("-1")){
						Debug.Log("有后续视频！" + videoInfo.nextName);
						NewStoryVideoInfo nextVideo = ToolFunc.searchStoryVideoIndex(int.Parse(videoInfo.nextName));
						Debug.Log(nextVideo.dialog);
						Init(nextVideo, MOVIE_TYPE_1);
						return;
					}else{
					string videoName = videoInfo.name;
					Debug.Log("视频名称：" + videoName);
					// For each of the three slots, a message name other than "-1" sets that slot's
					// playerState to 3.
					string _0SmsName = ToolFunc.GetSmsNameByVideoName(videoName, 0);
					string _1SmsName = ToolFunc.GetSmsNameByVideoName(videoName, 1);
					string _2SmsName = ToolFunc.GetSmsNameByVideoName(videoName, 2);
					if(!_0SmsName.Equals("-1"))
						PlayerManager.Instance.playerData.playerState0 = 3;
					if(!_1SmsName.Equals("-1"))
						PlayerManager.Instance.playerData.playerState1 = 3;
					if(!_2SmsName.Equals("-1"))
						PlayerManager.Instance.playerData.playerState2 = 3;
					Debug.Log("ToolFunc.StoryVideoIsEnd(videoInfo.girlId, videoInfo.end) " + ToolFunc.StoryVideoIsEnd(videoInfo.girlId, videoInfo.end));
						// When the end video is reached, a played record for it is added unless
						// Contains already finds an equal one. The end id is also removed from
						// playerVideoNames.
						if(ToolFunc.StoryVideoIsEnd(videoInfo.girlId, videoInfo.end)){
							PlayerVideoItemData addData = new PlayerVideoItemData();
							addData.girlID = videoInfo.girlId;
							addData.videoName = int.Parse(videoInfo.end);
							addData.isPlayed = true;
							addData.State = 1;
							Debug.Log("??? " + PlayerManager.Instance.playerData.playerVideo.Contains(addData));
							for(int i = 0; i < PlayerManager.Instance.playerData.playerVideo.Count; i++){
								Debug.Log(PlayerManager.Instance.playerData.playerVideo[i].videoName);
							}
							if(!PlayerManager.Instance.playerData.playerVideo.Contains(addData))
								PlayerManager.Instance.playerData.playerVideo.Add(addData);
							PlayerManager.Instance.playerData.playerVideoNames = ToolFunc.RemoveList(PlayerManager.Instance.playerData.playerVideoNames, int.Parse(videoInfo.end));
							
							// Progress values 10, 20, 30, 40 and 60 step up by 5 and hide the
							// panel without a server save here. Any other value saves through
							// ChangePlayerInfo, handled by OnSaveMovieComplete.
							if(Main.instance.gameMainProgress == 10){
								base.gameObject.SetActive(false);
								Main.instance.SetGameMainProgress(15);
							}else if(Main.instance.gameMainProgress == 20){
								base.gameObject.SetActive(false);
								Main.instance.SetGameMainProgress(25);
							}else if(Main.instance.gameMainProgress == 30){
								base.gameObject.SetActive(false);
								Main.instance.SetGameMainProgress(35);
							}else if(Main.instance.gameMainProgress == 40){
								base.gameObject.SetActive(false);
								Main.instance.SetGameMainProgress(45);
							}else if(Main.instance.gameMainProgress == 60){
								base.gameObject.SetActive(false);
								Main.instance.SetGameMainProgress(65);
							}else{
								Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveMovieComplete);
							}
						}
					}
			}
				break;
			case MOVIE_TYPE_2:
				
			SoundManager.instance.PlayBackground(0);
				Main.instance.obj_topBar.gameObject.SetActive(true);
				Main.instance.ShowPanelMainMenu();
				Main.instance.ShowPanelZhenCangList();
				this.gameObject.SetActive(false);
				break;
			case MOVIE_TYPE_3:
				
			SoundManager.instance.PlayBackground(0);
				Main.instance.obj_topBar.gameObject.SetActive(true);
				Main.instance.ShowPanelMainMenu();
				Main.instance.ShowPanelMovieList();
				this.gameObject.SetActive(false);
				break;
		}

	}

	/// <summary>
	/// On success, restores the top bar, hides this panel and shows the main menu. A failed header
	/// shows its description instead.
	/// </summary>
	void OnSaveMovieComplete (Header header, string s)
	{
		if(header.code == 0){
			ChangePlayerInfoResp cResp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if(cResp.data == 0){
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				
				Main.instance.obj_topBar.gameObject.SetActive(true);
				this.gameObject.SetActive(false);
				Main.instance.ShowPanelMainMenu();
			}
		}else{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	/// <summary>
	/// _index is the choice position from the choose panel. The current player is stopped and
	/// unloaded before the chosen branch video, looked up by name, is started with Init.
	/// </summary>
	public void OnChoose (int _index)
	{
		string[] branch = videoInfo.branch.Split('|');
		for(int i = 0; i < branch.Length; i++){
			Debug.Log("_s[" + i + "] = " + branch[i]);
		}
		Main.instance.panel_chooseText.gameObject.SetActive(false);
		pfb_playMovie.UnInit();
		pfb_playMovie.mmt.Stop();
		pfb_playMovie.mmt.UnLoad();
		NewStoryVideoInfo curP = ToolFunc.searchStoryVideoName(int.Parse(branch[_index]));
		Init(curP, MOVIE_TYPE_1);
	}

	void OnChooseNull ()
	{
		
	}

	/// <summary>
	/// The close button ends the movie right away through the same path as a natural end.
	/// </summary>
	public void OnClick_CloseMov(){
		Event_OnMovieEnd();
	}
}
