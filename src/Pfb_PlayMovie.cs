/*
 * Plays one story video through MediaPlayerCtrl, taking the file either from the app package or
 * from a download. While it plays, it can download the following video parts one after another.
 * InitPlayMovie sets paths, callbacks and the part list, then either marks the file ready or
 * starts a download. Update runs a state machine on playMovieState. It loads the file once ready,
 * fires onMovieComplete or starts playback, watches for the player's END state and chains the next
 * part downloads. UnInit drops the callbacks, unloads the player and stops downloads.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class Pfb_PlayMovie : MonoBehaviour {
	public GameObject obj_panelMovie;
	public const int PM_STATE_0=0;
	public const int PM_STATE_1=1;
	public const int PM_STATE_2=2;
	public const int PM_STATE_3=3;
	public const int PM_STATE_4=4;
	public const int PM_STATE_5=5;
	public const int PM_STATE_6=6;
	public MediaPlayerCtrl mmt;
	/// <summary>
	/// Update reads this each frame. State 0 waits for the file, 2 follows loading, 3 is playing, 4
	/// is paused and 6 is ended. States 1 and 5 do nothing.
	/// </summary>
	public int playMovieState;
	private bool isDownMovie;

	public delegate void OnClick();
	public OnClick onClick;
	public delegate void OnMovieComplete();
	public OnMovieComplete onMovieComplete;
	public delegate void OnMovieEnd();
	public OnMovieEnd onMovieEnd;
	public string s_downMovie;

	[DllImport("__Internal")]
	private static extern string getIPv6(string host);

	string saveFolder=string.Empty;
	string savePath_Movie=string.Empty;
	string loadPath_Movie=string.Empty;
	bool firstPlay;
	private bool isPackagePath;
	private bool isDownNext;
	private List<DownFile> downFileList;
	/// <summary>
	/// Holds one flag per entry in downFileList; OnDownOneComplete sets the flag for the part at
	/// downIndex.
	/// </summary>
	private bool[] downOK;
	private int downIndex;
	private int downMaxIndex;

	private bool isDowning;
	private string tempPathFile=string.Empty;

	_DownloadHandler handler;

	// Use this for initialization
	void Start () {
	
	}

	void Update(){
		switch(playMovieState){
		case PM_STATE_0:
			// When DownloadFile was already busy, StartDownload2 registers no callbacks. Progress
			// is then read from the handler here, and the file appearing at tempPathFile marks the
			// download done. For example, 512 of 2048 bytes shows 25.00%.
			if(isDowning){
				Debug.Log("downLen" + handler.DownedLength);  
				Debug.Log("totalLen" + handler.ContentLength); 
				float f=((float)handler.DownedLength/ (float)handler.ContentLength);
				s_downMovie="努力加载中:"+(f*100).ToString("0.00")+"%";
				
				if (System.IO.File.Exists(tempPathFile))
				{
					isDownMovie=true;
					isDowning=false;
				}
			}
			if(isDownMovie)
			{				
				Debug.Log("loadPath_Movie : "+loadPath_Movie);
				// Loads once and moves to state 2, so this branch runs only once per file.
				mmt.Load (loadPath_Movie);
				playMovieState = PM_STATE_2;
			}

			break;
		case PM_STATE_1:
			break;
		case PM_STATE_2:
			// With no onMovieComplete, StartPlayMovie moves straight to state 3. When a callback
			// is set, the state changes only through StartPlayMovie or ResumeMovie.
			if(onMovieComplete!=null){
				onMovieComplete();
			}else {
				StartPlayMovie();
			}
			//是否下载下一个部分
			if(isDownNext&&downMaxIndex>0){
				// Starts the first part download; downIndex is 0 after InitPlayMovie.
				DownManager.instance.InitDown(downFileList[downIndex].downUrl,downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown,OnDownOneComplete,true);
			}
			break;
		case PM_STATE_3:			
			if(mmt.GetCurrentState ()==MediaPlayerCtrl.MEDIAPLAYER_STATE.END){
				playMovieState=PM_STATE_6;

				if (onMovieEnd != null) {
					onMovieEnd ();
				}
			}

			// Moves to the next part only when the current one is flagged done. With 3 parts,
			// downIndex goes 0 → 1 → 2 and then stops, because 2 is not below 3 - 1.
			if(isDownNext&&downIndex<(downMaxIndex-1)&&downOK[downIndex]){
				downIndex++;
				DownManager.instance.InitDown(downFileList[downIndex].downUrl,downFileList[downIndex].downFolder,downFileList[downIndex].downFileName,OnDown,OnDownOneComplete,false);
			}
			break;
		case PM_STATE_4:
			
			break;
		case PM_STATE_5:
			break;
		case PM_STATE_6:
			
			break;
		}
	}

	public void OnDown(string _s,float _f){
	}
	
	public void OnDownOneComplete(){
		Debug.Log ("OnDownOneComplete "+downIndex+" downMaxIndex "+downMaxIndex);
		// downIndex still points at the requested part, because Update advances it only after this
		// flag is set.
		downOK [downIndex] = true;
	}



	public void InitPlayMovie(NewStoryVideoInfo _video,bool _isPackagePath,bool _isDownNext,List<DownFile> downFileLists=null,OnClick _onClick=null,OnMovieComplete _onMovieComplete=null,OnMovieEnd _onMovieEnd=null,bool isBackgroud=false){
		string name = _video.name;
		string folder = "/"+_video.url+"/"+_video.stage;

		//是否是安装包自带
		isPackagePath = _isPackagePath;

		//是否后续播放
		isDownNext = _isDownNext;
		// When downFileLists is null, the part list comes from ToolFunc.GetDownStoryVideoNext for
		// this video's id. downOK gets one false flag per part, and downMaxIndex equals the part
		// count.
		if (isDownNext) {
			isDownNext = true;
			downIndex=0;
			if(downFileLists!=null){
				downFileList=downFileLists;
			}else{
				downFileList = new List<DownFile>();
				downFileList = ToolFunc.GetDownStoryVideoNext (_video.id);
			}
			downOK=new bool[downFileList.Count];
			for(int i=0;i<downFileList.Count;i++){
				downOK[i]=false;
			}
			downMaxIndex=downFileList.Count;
		} else {
			downFileList = null;
			downMaxIndex=0;
		}

		// A callback is replaced only when a new one is passed; null arguments keep the previous
		// ones until UnInit clears them.
		if (_onClick != null) {
			onClick = _onClick;
		}
		if (_onMovieComplete != null) {
			onMovieComplete = _onMovieComplete;
		}
		if (_onMovieEnd != null) {
			onMovieEnd = _onMovieEnd;
		}
		Debug.Log ("InitPlayMovie " + name + " " + (onClick != null)+" "+(onMovieEnd!=null));
		firstPlay = false;
		playMovieState = PM_STATE_0;


		if (Application.platform == RuntimePlatform.WindowsEditor 
			||Application.platform == RuntimePlatform.OSXEditor) {
			//保存路径
			saveFolder=Application.streamingAssetsPath+folder;
			savePath_Movie=Application.streamingAssetsPath+folder+"/"+name+".mp4";
			//加载路径
			loadPath_Movie=_video.url+"/"+_video.stage+"/"+_video.name+".mp4";

			if(isPackagePath){
				isDownMovie=true;
				Debug.Log("saveFolder : "+saveFolder);
				Debug.Log("savePath_Movie : "+savePath_Movie);
				// The video named 0start skips state 0 and goes straight to state 2 with firstPlay
				// set.
				if(_video.name.Equals("0start")){
					firstPlay=true;
					playMovieState=PM_STATE_2;
					Debug.Log("片头");
				}
			}else{
				Debug.Log("下载播放");
				isDownMovie=false;
				StartDownload2(Config.downLoadURL+folder+"/"+name+".mp4", saveFolder,savePath_Movie);
			}
		}else if(Application.platform==RuntimePlatform.Android 
		         ||Application.platform==RuntimePlatform.IPhonePlayer 
		         ){
			if(isPackagePath){
				isDownMovie=true;
				saveFolder=Application.streamingAssetsPath+folder;

				
				savePath_Movie=_video.url+"/"+_video.stage+"/"+name+".mp4";
				loadPath_Movie=savePath_Movie;
				if(_video.name.Equals("0start")){
					firstPlay=true;
					playMovieState=PM_STATE_2;
				}
			}else{
				isDownMovie=false;
				saveFolder=Application.persistentDataPath+folder;
				savePath_Movie=Application.persistentDataPath+folder+"/"+name+".mp4";
				loadPath_Movie="file://"+Application.persistentDataPath+folder+"/"+name+".mp4";
				StartDownload2(Config.downLoadURL+folder+"/"+name+".mp4", saveFolder,savePath_Movie);

			}
		}
	}

	public void UnInit(){
		Debug.Log ("Pfb_PlayMovie UnInit!!!");
		onClick = null;
		onMovieComplete = null;
		onMovieEnd = null;
		mmt.UnLoad ();
		// Coroutines are stopped only when Main.instance.downFirst is set, whereas DownManager
		// downloads are always stopped.
		if (Main.instance.downFirst) {
			StopAllCoroutines();
		}
		DownManager.instance.StopAll();
	}

	public void StartPlayMovie(){
		Debug.Log ("StartPlayMovie!!!"+firstPlay);
		playMovieState = PM_STATE_3;
		
	}
	
	public void PauseMovie(){
		mmt.Pause ();
		playMovieState = PM_STATE_4;
	}
	
	public void ResumeMovie(){
		mmt.Play ();
		playMovieState = PM_STATE_3;
	}

	//播放经过选项
	public void OnClick_Movie(){
		Debug.Log ("Pfb_PlayMovie OnClick_Movie!!!!!!!!!!!!!!!!!!!!!!!");
		if (onClick != null) {
			onClick ();
		}
	}


	/// <summary>
	/// A coroutine form of StartDownload2. It registers the progress, length and completion
	/// callbacks on a local handler and never sets isDowning.
	/// </summary>
	public IEnumerator StartDownload1(string uri, string _folder,string saveFile){
		string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
		// The timestamp query makes each request URL differ from earlier requests for the same
		// file.
		uri = uri + "?v=" + timeStamp;

		//创建文件夹
		if (!System.IO.Directory.Exists(_folder)) {
			System.IO.Directory.CreateDirectory(_folder);		
		}

		if (System.IO.File.Exists(saveFile))
		{
			isDownMovie=true;
			yield break;
		}

		_DownloadHandler handler = DownloadFile._Instance.StartDownload(uri, saveFile);
		if (handler == null) {
			yield break;
		}
		handler.RegisterProgressBack(Progress1);
		handler.RegisterReceiveTotalLengthBack(Total);
		handler.RegisterCompleteBack(Complete);

	}

	public void StartDownload2(string uri, string _folder,string saveFile){
		string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
		uri = uri + "?v=" + timeStamp;
		//创建文件夹
		if (!System.IO.Directory.Exists(_folder)) {
			System.IO.Directory.CreateDirectory(_folder);		
		}
		
		// An existing file counts as already downloaded, so no request is made and Update loads it
		// on the next frame.
		if (System.IO.File.Exists(saveFile))
		{
			isDownMovie=true;
			return;
		}
		handler = DownloadFile._Instance.StartDownload(uri, saveFile);
		// When DownloadFile reports a download already running, progress is polled in Update
		// instead of through callbacks.
		if (DownloadFile.isDowning) {
			isDowning=true;
			tempPathFile=saveFile;
		} else {
			handler.RegisterProgressBack (Progress1);
			handler.RegisterReceiveTotalLengthBack (Total);
			handler.RegisterCompleteBack (Complete);
		}

	}

	private void Complete(string path) {
		Debug.Log("下载完成，文件路径=>" + path);
		isDownMovie = true;

	}
	
	private void Total(int length) {
		Debug.Log("要下载的文件总大小=>" + length + "字节");
	}

	private void Progress1(float progress) {
		Debug.Log("进度:" + (progress * 100).ToString("0.00") + "%");
		s_downMovie="努力加载中:"+(progress*100).ToString ("0.00")+"%";
	}

	//是否正在使用，指向指定的FILE
	public bool FileIsUsed(string fileFullName)
	{
		bool result = false; 
		//判断文件是否存在，不存在直接返回   
		if (!System.IO.File.Exists(fileFullName))    
		{    
			result = false;     
		}    
		else    
		{    
			System.IO.FileStream fileStream = null; 
			try    
			{    
				fileStream = System.IO.File.Open(fileFullName, System.IO.FileMode.Open,System.IO.FileAccess.ReadWrite,System.IO.FileShare.None);   
				result = false;    
			}    
			catch (System.IO.IOException)    
			{    
				result = true;    
			}
			catch (System.Exception)
			{
				result = true;
			}
			finally    
			{    
				// The stream is closed in finally so the check itself leaves the file unlocked.
				if (fileStream!=null)    
					fileStream.Close();    
			}    
		}    
		return result; 
	}
}
