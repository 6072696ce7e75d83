/*
 * One row in a call list that shows a 1-based number and a title; a click downloads the call's
 * sound and plays it through SoundManager once it has loaded.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pfb_PhoneList_Item : MonoBehaviour {
	public Text text_num;
	public Image img_chooseBg;
	public Text text_phoneTitle;
	public Text text_time;
	public Button btn_sound;
	DownFile downSoundFile;
	PhoneDataItem phoneDataItem;
	bool  isPlaySound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init(int _index,PhoneDataItem _data){
		// Index 0 is shown as 1.
		text_num.text = string.Empty + (_index+1);
		img_chooseBg.gameObject.SetActive (false);
		phoneDataItem = _data;
		text_phoneTitle.text = phoneDataItem.phoneData;
		isPlaySound = false;
	}
	public void OnChoose(){
		// Only Init hides the highlight again.
		img_chooseBg.gameObject.SetActive (true);
	}
	public void OnClick_PlaySound(){
		// isPlaySound blocks new downloads until LoadSound has handed the clip over, so repeated
		// clicks start only one download.
		if (!isPlaySound) {
			isPlaySound = true;
			downSoundFile = new DownFile ();
			downSoundFile.downIndex = 0;
			downSoundFile.downUrl = Config.downLoadURL;
			// The file sits under the url and stage folders and is named after soundData with an
			// .mp3 extension.
			downSoundFile.downFolder = "/" + phoneDataItem.url + "/" + phoneDataItem.s_stage;
			downSoundFile.downFileName = phoneDataItem.soundData + ".mp3";
			Debug.Log ("downSoundFile.downUrl : " + downSoundFile.downUrl);
			Debug.Log ("downSoundFile.downFolder : " + downSoundFile.downFolder);
			Debug.Log ("downSoundFile.downFileName : " + downSoundFile.downFileName);
			DownManager.instance.InitDown (downSoundFile.downUrl, downSoundFile.downFolder, downSoundFile.downFileName, new DownManager.OnDown (OnDown),new DownManager.OnDownComplete (OnDownOneComplete), false);
		}
	}

	public void OnDown(string _s,float _f){
	}

	public void OnDownOneComplete(){
		// Uses the same folder and file name given to InitDown, under the persistent data path.
		string soundPath = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;
		StartCoroutine (LoadSound (soundPath));
	}
	IEnumerator LoadSound (string _savePath){
		Debug.Log ("LoadSound " + _savePath);
		//创建文件读取流
		WWW www = new WWW ("file://" + _savePath);
		
		//文件读取完了，就会返回，所以这里需要yield
		while (!www.isDone) {
			yield return 0;
		}
		SoundManager.instance.PlayDownSound (www.audioClip);
		isPlaySound = false;
	}
}
