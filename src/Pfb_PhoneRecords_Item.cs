/*
 * Shows one phone record in a resizable background and plays its voice clip on demand.
 * SetPhoneRecordsText stores the record, writes its text and sizes the background to fit it.
 * OnClick_PlaySound asks DownManager to download the clip. The completion callback then reads the
 * saved file in a coroutine and hands the clip to SoundManager. The isPlaySound flag blocks
 * another download until that clip has been loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_PhoneRecords_Item : MonoBehaviour {
	public Image img_phoneRecordBg;
	public Button btn_playSound;
	public Text text_record;

	private PhoneDataItem phoneDataItem;
	private RectTransform rt_bg;
	private const int PHONE_FONT_W = 20;
	private const int PHONE_TEXT_MAX_W = 500;
	private bool isPlaySound;
	private DownFile downSoundFile;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetPhoneRecordsText(PhoneDataItem _data){
		phoneDataItem = _data;
		text_record.text=phoneDataItem.phoneData;

		// Texts longer than 25 characters count as two lines. For example, 30 characters gives a
		// 500 x 60 background, while 10 characters gives 10 * 20 = 200 x 34.
		float line=(_data.phoneData.Length>25)?2:1;
		RectTransform rt_bg = img_phoneRecordBg.GetComponent<RectTransform>();
		float bg_w;
		float bg_h;
		if(line==2){
			bg_w=PHONE_TEXT_MAX_W;
			bg_h=60;
		}
		else{
			bg_w=phoneDataItem.phoneData.Length*PHONE_FONT_W;
			bg_h=34;
		}
		rt_bg.sizeDelta=new Vector2(bg_w,bg_h);
		isPlaySound=false;
	}

	/// <summary>
	/// Only the first click starts a download; further clicks are ignored until LoadSound clears
	/// isPlaySound.
	/// </summary>
	public void OnClick_PlaySound(){
		if(!isPlaySound){
			isPlaySound=true;
			downSoundFile=new DownFile();
			downSoundFile.downIndex=0;
			downSoundFile.downUrl=Config.downLoadURL;
			downSoundFile.downFolder="/"+phoneDataItem.url+"/"+phoneDataItem.s_stage;
			downSoundFile.downFileName=phoneDataItem.soundData+".mp3";
			Debug.Log("downSoundFile.downUrl : "+downSoundFile.downUrl);
			Debug.Log("downSoundFile.downFolder : "+downSoundFile.downFolder);
			Debug.Log("downSoundFile.downFileName : "+downSoundFile.downFileName);
			DownManager.instance.InitDown(downSoundFile.downUrl,downSoundFile.downFolder,downSoundFile.downFileName,OnDown,OnDownOneComplete,false);
		}
	}

	public void OnDown(string _s, float _f){
	}

	public void OnDownOneComplete(){
		// Rebuilds the local path from the same folder and file name passed to InitDown. This
		// relies on the downloaded file sitting under persistentDataPath plus that folder and
		// name.
		string localFilePath = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;
		StartCoroutine (LoadSound (localFilePath));
	}

	IEnumerator LoadSound(string _savePath) {
		Debug.Log ("LoadSound " + _savePath);
		WWW www = new WWW("file://" + _savePath);
		while (!www.isDone) {
			yield return 0; 
		}
		SoundManager.instance.PlayDownSound (www.audioClip);
		// The flag is cleared only here and in SetPhoneRecordsText, so the button stays inactive
		// until the clip is loaded.
		isPlaySound=false;
	}

}
