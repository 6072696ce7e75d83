/*
 * Plays a voice message when it is tapped. It downloads the clip into local storage, loads it from
 * the file and plays it, while a sound animation runs for the clip's length.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_SmsVoice : MonoBehaviour {
	public Image image_Voice;
	public Image image_HeadIcon;
	public Image image_ShengYin;
	public Animator FX_ShengYin;

	public Sprite[] sprite;

	/// <summary>
	/// Init sets this, and OnClick and DownLoadSound read it, so Init must run first.
	/// </summary>
	private SmsDataItem curSmsDataItem;
	private DownFile downSoundFile;
	private bool isPlayGirlSound;

	public void InitHeadIcon(int girlId){
		if(girlId==0){
			image_HeadIcon.sprite = sprite[0];
		}
		if(girlId==1){
			image_HeadIcon.sprite = sprite[1];
		}
		if(girlId==2){
			image_HeadIcon.sprite = sprite[2];
		}
		
	}

	public void Init(SmsDataItem smsDataItem) {
		curSmsDataItem = smsDataItem;
		
		image_ShengYin.gameObject.SetActive(true);
		FX_ShengYin.gameObject.SetActive(false);
	}
	
	public void OnClick() {
		Debug.Log("语音名称:"+curSmsDataItem.smsData);
		DownLoadSound();
	}
	
	private void DownLoadSound() {
		downSoundFile = new DownFile();
		downSoundFile.downIndex = 0;
		downSoundFile.downUrl = Config.downLoadURL;
		// The folder and file name come from the message data: url, stage and smsData give
		// /url/stage/smsData.mp3.
		downSoundFile.downFolder = "/" + curSmsDataItem.url + "/" + curSmsDataItem.stage;
		downSoundFile.downFileName = curSmsDataItem.smsData + ".mp3";
		
		// OnDown receives progress and OnDownOneComplete runs when the download ends.
		DownManager.instance.InitDown(downSoundFile.downUrl, downSoundFile.downFolder, downSoundFile.downFileName, new DownManager.OnDown(OnDown), new DownManager.OnDownComplete(OnDownOneComplete), false);
	}
	void OnDown(string _s, float _f) {
	}

	void OnDownOneComplete(){
		// The path is rebuilt from downSoundFile, which each click replaces, so it always belongs
		// to the latest request.
		string savePath = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;
		StartCoroutine(LoadSound(savePath));
	}
	
	
	IEnumerator LoadSound(string _savePath) {
		Debug.Log("LoadSound " + _savePath);
		WWW www = new WWW("file://" + _savePath);
		// Polls once per frame until the local file has been read.
		while (!www.isDone) {
			yield return 0;
		}
		SoundManager.instance.PlayDownSound(www.audioClip);
		float voiceLength = www.audioClip.length;
		image_ShengYin.gameObject.SetActive(false);
		FX_ShengYin.gameObject.SetActive(true);
		// Rebind restarts the animator so the effect plays from its start each time.
		FX_ShengYin.Rebind();
		StartCoroutine(ShowShengYin(voiceLength));
		isPlayGirlSound = true;
	}

	IEnumerator ShowShengYin(float length){
		// Waits for the clip's own length, e.g. 3.5 seconds, before bringing back the static icon.
		yield return new WaitForSeconds(length);
		image_ShengYin.gameObject.SetActive(true);
		FX_ShengYin.gameObject.SetActive(false);
	}
}
