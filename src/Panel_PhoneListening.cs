/*
 * Plays a scripted phone call as a guide sequence. Init fetches the guide entries and starts at
 * entry 1, and each step either downloads and plays a recorded line for the caller or offers the
 * player's line as a single choice. A caller step ends in Update, which polls SoundManager until
 * the clip stops and then moves to a player step. A player step ends two seconds after the choice,
 * in IE_WaitPlayerPhone, which moves on to the next caller download, so after the first step the
 * two kinds alternate by position. Passing the last entry saves player info to the server, and
 * success closes the panel; a clock shows the time since Init.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Panel_PhoneListening : MonoBehaviour {				

	public Text text_phoneTextGirl;
	public Text text_phoneTextPlayer;

	/// <summary>
	/// Guide entries for the call; nowGuideIndex is the one cursor into them and is advanced by
	/// both Update and IE_WaitPlayerPhone.
	/// </summary>
	private HPTree<GuideDataItem>[] guideData;
	private int nowGuideIndex;
	private string phoneStage;

	public Text text_time;
	private float timeSpend;
	/// <summary>
	/// Starts true so the clock stays still until Init runs.
	/// </summary>
	private bool timeStop = true;

	private DownFile downSoundFile;

	/// <summary>
	/// Set once a caller clip starts playing; Update clears it when the clip ends, so each clip
	/// advances the cursor only once.
	/// </summary>
	private bool isPlayGirlSound;

	// Use this for initialization
	private void Awake () {
	}

	void Start () {
	}

	// Update is called once per frame
	private void Update () {

		if(isPlayGirlSound && !SoundManager.instance.GetDownSoundIsPlaying()){
			isPlayGirlSound = false;
			nowGuideIndex++;
			Debug.Log("nowGuideIndex "+nowGuideIndex+" "+guideData.Length);
			if(nowGuideIndex < guideData.Length){
				InitPlayerPhone();
			}else{
				//跳转页面
				GuideEnd();
			}
		}
		if(!timeStop){
			timeSpend += Time.deltaTime;
			
			// Example: timeSpend 3725.4 gives h 1, then 125 seconds left so m 2, then s 5, shown
			// as 01:02:05.
			int h = (int)timeSpend / 3600;
			int m = (int)(timeSpend - (h * 3600)) / 60;
			int s = (int)timeSpend - (h * 3600) - (m * 60);
			
			text_time.text = string.Format("{0:D2}:{1:D2}:{2:D2}", h, m, s);

		}
	}



	public void Init(){
		Debug.Log("Panel_PhoneListening Init ");
		// phoneStage is always empty when passed to GetGuideData, so every Init asks for the same
		// sequence.
		phoneStage = string.Empty;
		isPlayGirlSound = false;

		text_phoneTextGirl.gameObject.SetActive(false);
		text_phoneTextPlayer.gameObject.SetActive(false);
	
		CloseAllPanel();

		timeSpend = 0f;
		timeStop = false;

		guideData = ToolFunc.GetGuideData(phoneStage);
		// Playback starts at entry 1, so entry 0 is never played.
		nowGuideIndex = 1;

		// roleIndex 0 marks a caller line whose sound must be downloaded; any other value starts
		// with the player's choice.
		if(guideData[nowGuideIndex].Data.roleIndex == 0){
			DownLoadSound();	
		}else{
			InitPlayerPhone();
		}
	}
																																														

	private void DownLoadSound(){
		downSoundFile = new DownFile();
		downSoundFile.downIndex = 0;
		downSoundFile.downUrl = Config.downLoadURL;
		// The sound is fetched from Config.downLoadURL under the entry's url folder as
		// soundName.mp3; OnDownOneComplete rebuilds the same folder and name under
		// persistentDataPath to load it.
		downSoundFile.downFolder = "/"+guideData[nowGuideIndex].Data.url;
		downSoundFile.downFileName = guideData[nowGuideIndex].Data.soundName + ".mp3";
		DownManager.instance.InitDown(downSoundFile.downUrl, downSoundFile.downFolder,downSoundFile.downFileName,OnDown, OnDownOneComplete, false);	
	}


	private void OnDown(string _s, float _f){

	}


	//下载完毕
	private void OnDownOneComplete(){
		string _path = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;
		StartCoroutine(LoadSound(_path));
	}

	private IEnumerator LoadSound(string _savePath){

		Debug.Log("LoadSound "+_savePath);


		WWW www = new WWW("file://" + _savePath);
		while(!www.isDone) {
			yield return 0;
		}

		SoundManager.instance.PlayDownSound(www.audioClip);
		isPlayGirlSound = true;

		ShowGirlPhone();
	}

	void CloseAllPanel(){
	}

	void ShowGirlPhone(){
		text_phoneTextGirl.gameObject.SetActive(true);
		text_phoneTextPlayer.gameObject.SetActive(false);

		text_phoneTextGirl.text = guideData[nowGuideIndex].Data.phoneData;
	}

	private IEnumerator IE_WaitGirlPhone() {
		yield return new WaitForSeconds(5);
		InitPlayerPhone();

	}

	void InitPlayerPhone(){
		Debug.Log("InitPlayerPhone "+guideData[nowGuideIndex].Data.phoneData);
		// The player's line is the only option offered, so the choice only paces the call.
		string[] _a = new string[1];
		_a[0] = guideData[nowGuideIndex].Data.phoneData;

		Main.instance.ShowPanelChooseText(_a,OnClick_ChoosePhoneText,OnClick_CloseChoosePhoneText);


	}



	private void GuideEnd(){
		Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, new DelegateGameNetCallBack(OnSavePlayerPhone));

	}

	private void OnSavePlayerPhone(Header header, string s)
	{
		// Only code 0 with resp.data 0 resets the date from the server time and closes; code 0
		// with any other data value leaves the panel open with no message.
		if (header.code == 0)
		{
			ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
			if (resp.data == 0)
			{
				DateTimeUtils.instance.initDefaultDateTime(header.time);
				OnClick_Close();
			}
		}
		else
		{
			WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
		}
	}

	public void OnClick_ChoosePhoneText(int _index){
		Main.instance.panel_chooseText.gameObject.SetActive(false);
		text_phoneTextGirl.gameObject.SetActive(false);
		text_phoneTextPlayer.gameObject.SetActive(true);

		text_phoneTextPlayer.text = guideData[nowGuideIndex].Data.phoneData;

		StartCoroutine(IE_WaitPlayerPhone());
	}

	public void OnClick_CloseChoosePhoneText(){
		Debug.Log("Panel_PhoneCalling OnClick_CloseChoosePhoneText");
	}

	private IEnumerator IE_WaitPlayerPhone() {
		// The two-second pause keeps the player's text on screen before the next caller line
		// starts downloading.
		yield return new WaitForSeconds(2);
		nowGuideIndex++;
		Debug.Log("IE_WaitPlayerPhone "+nowGuideIndex+" "+guideData.Length);
		if(nowGuideIndex < guideData.Length){
			DownLoadSound();
		}else{
			//跳转页面
			GuideEnd();
		}
	}

	public void OnClick_Close(){
		gameObject.SetActive(false);
		// Restores background track 0 and stops the other audio channel before handing back to the
		// main menu.
		SoundManager.instance.PlayBackground(0);
		SoundManager.instance.StopNewAUD();
		Main.instance.ShowPanelMainMenu();


	}


}
