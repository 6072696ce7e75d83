/*
 * Drives the main-menu character video in mmt, rotating idle clips for the current girl and
 * clothes and switching to touch clips on request. InitPlayMovie resolves whether a clip is
 * bundled under StreamingAssets or must be downloaded, and sets isDownMovie once the file is
 * available; Update then loads it, fires onMovieComplete, turns on autoplay and waits for the end
 * to fire onMovieEnd. InitVideoData starts the cycle, Event_OnMovieEnd advances it, and
 * PlayAnotherVideo plays a touch clip before Event_OnTouchMovieEnd returns to idle. In
 * GAMETYPE_TEST_MOVE mode one clip stays loaded and playback seeks between ReplacementVideoData
 * segments.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine.UI;

public class MainMenuMovieCtrl : MonoBehaviour {
	/// <summary>
	/// playMovieState values: 0 waits for the file, 2 waits to fire onMovieComplete, 3 is playing,
	/// 4 has ended; 5 and 6 fall to the default case in Update.
	/// </summary>
	public const int PM_STATE_0 = 0;
	public const int PM_STATE_5 = 5;
	public const int PM_STATE_3 = 3;
	public const int PM_STATE_2 = 2;
	public const int PM_STATE_4 = 4;
	public const int PM_STATE_6 = 6;
	private const int TYPE_IDLE = 0;
	private const int TYPE_FACE = 1;
	private const int TYPE_CHEST = 2;
	private const int TYPE_HAND = 3;
	private const int TYPE_LEG = 4;

	public delegate void OnMovieComplete ();

	public delegate void OnMovieEnd ();

	string saveFolder = string.Empty;
	string savePath_Movie = string.Empty;
	string loadPath_Movie = string.Empty;
	NewVideoInfo videoInfo;
	public MediaPlayerCtrl mmt;
	/// <summary>
	/// Set when the clip file is ready to load; Update polls it in PM_STATE_0.
	/// </summary>
	bool isDownMovie = false;
	public OnMovieComplete onMovieComplete;
	public OnMovieEnd onMovieEnd;
	bool packagePath;
	public int playMovieState = PM_STATE_0;
	/// <summary>
	/// Counts Update calls in PM_STATE_3 of test mode since the last seek.
	/// </summary>
	int judgeVideoPlay = 0;
    [Header("待机视频数据")]
    private List<NewIdleVideoData> newIdleVideoDataList; 
    private int videoNum;  //当前表单待机视频数据量
    private int IdleVideoNum;
    private int videoIndex;
    private int videoType;
    private int nextVideoType;
    private int nextVideoIndex = -1;
    /// <summary>
    /// Two entries, begin and end of the current segment from ReplacementVideoData; Update compares
    /// the end with the playback position divided by 1000.
    /// </summary>
    private int[] curActionTime;
    private List<NewTouchVideoData> newTouchVideoDataList;
    private int TouchVideoNum;
    public Text textTips;
    /// <summary>
    /// Index into newIdleVideoDataList of the idle clip now playing or last played.
    /// </summary>
    private int curVideoNum;

    /// <summary>
    /// 设置播放数据
    /// </summary>
    /// <param name="videoURL">视频存储路径</param>
    /// <param name="_packagePath">视频位置</param>
    public void InitPlayMovie (string videoURL,string videoStage, string videoName,bool _packagePath, OnMovieComplete _onMovieComplete = null, OnMovieEnd _onMovieEnd = null) {

        // Readiness is cleared so that only this call's branches, or a later Complete for this
        // save path, mark the new clip loadable.
        isDownMovie = false;
        packagePath = _packagePath;
        // Example: videoURL "Replacement", videoStage "Girl0" and videoName "5000" give url
        // "/Replacement/Girl0" and the relative path "Replacement/Girl0/5000.mp4".
        string url = "/" + videoURL + "/"+ videoStage;
	    // Callbacks are replaced only when given, so a null argument keeps the one from the
	    // previous call.
	    if (_onMovieComplete != null) {
			onMovieComplete = _onMovieComplete;
		}
			
		if (_onMovieEnd != null) {
			onMovieEnd = _onMovieEnd;
		}
		// Back to the waiting state so Update reloads mmt with this clip once isDownMovie is true.
		playMovieState = PM_STATE_0;
        Debug.Log("MainMenuMovieCtrl Application.platform:" + Application.platform);
        // Only the editors, Android and iPhone are handled; on any other platform the paths keep
        // their previous values and isDownMovie is left false.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)    //新修改编辑器状况下可以读路径
        {
            Debug.Log("osx暂停");
            saveFolder = Application.streamingAssetsPath + url;
            savePath_Movie = Application.streamingAssetsPath + url + "/" + videoName + ".mp4";
            loadPath_Movie = videoURL + "/" + videoStage + "/" + videoName + ".mp4";
            // A bundled clip is ready at once and mmt gets the path relative to StreamingAssets.
            if (packagePath)
            {
                Debug.Log("开始播放");
                isDownMovie = true;
                saveFolder = Application.streamingAssetsPath  + url;
                savePath_Movie = videoURL + "/" + videoStage + "/" + videoName + ".mp4";
                loadPath_Movie =  savePath_Movie;
                Debug.Log("loadPath_Movie " + loadPath_Movie);
            }
            else
            {
                // Otherwise the file is downloaded into StreamingAssets at savePath_Movie, while
                // loadPath_Movie stays the relative path set above.
                isDownMovie = false;
                Debug.LogError(Config.downLoadURL + "////////-----Config.downLoadURL");
                StartDownload1 (Config.downLoadURL + url + "/" + videoName + ".mp4", saveFolder, savePath_Movie);

            }
        }
        else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)    //android状况下播放文件视频需要弄到本地才能播放
        {
            if (_packagePath) {
				isDownMovie = true;
                saveFolder = Application.streamingAssetsPath  + url;
                savePath_Movie = videoURL + "/" + videoStage + "/" + videoName + ".mp4";
                Debug.Log("android path:" + Application.persistentDataPath + url + "/" + videoName + ".mp4");
                string tmp =Application.persistentDataPath + url + "/" + videoName +  ".mp4";
                if (System.IO.File.Exists(tmp)) {
                    loadPath_Movie = "file://" + tmp;
                }
                else
                {
                    loadPath_Movie = savePath_Movie;
                }


            } else {
                // Downloaded clips live under persistentDataPath; an existing file is used
                // directly, otherwise it is fetched and Complete marks it ready.
                isDownMovie = false;
                saveFolder = Application.persistentDataPath + url;
                savePath_Movie = Application.persistentDataPath + url + "/" + videoName + ".mp4";
                loadPath_Movie = "file://" + savePath_Movie;
                if (System.IO.File.Exists(savePath_Movie)) {
                    isDownMovie = true;
                } else {
                    StartDownload1 (Config.downLoadURL + url + "/" + videoName + ".mp4", saveFolder,
                        savePath_Movie);
                }
            }
            
        }
    } 
    /// <summary>
    /// Creates the target folder, then skips the download and marks the clip ready if saveFile
    /// already exists; otherwise starts DownloadFile with progress, length and completion
    /// callbacks. A null handler returns with isDownMovie unchanged.
    /// </summary>
    public void StartDownload1 (string uri, string _folder,string saveFile) {        
        // yyyyMMddHHmmss yields fourteen digits, year through second, used as the v query value.
        string nowIn = System.DateTime.Now.ToString("yyyyMMddHHmmss");

        // A time stamp to the second is appended to the URL, so a request in a later second
        // differs from the one before.
        uri = uri + "?v"+"="+nowIn;
	    if (!Directory.Exists (_folder)) {
		    Directory.CreateDirectory (_folder);
	    }
        
        if (File.Exists (saveFile)) {
            isDownMovie = true;
            return;
        }
        _DownloadHandler downloadHandler = DownloadFile._Instance.StartDownload(uri, saveFile);
	    if (downloadHandler == null) {
            return;
	    }
	    downloadHandler.RegisterProgressBack(Progress1);
	    downloadHandler.RegisterReceiveTotalLengthBack(Total);
	    downloadHandler.RegisterCompleteBack(Complete);
    }

    private void Complete (string path) {
        Debug.Log("下载完成，文件路径=>" + path);
	    // A download begun for an earlier clip does not make the current one ready.
	    if (path == savePath_Movie) {
	        isDownMovie = true;
	    }
    }

    private void Total (int length) {
        Debug.Log("要下载的文件总大小=>" + length + "字节");
    }

    /// <summary>
    /// progress is scaled by 100 and printed with two decimals, so 0.4567 logs "45.67%".
    /// </summary>
    private void Progress1 (float progress) {
        Debug.Log("进度:" + (progress * 100).ToString("0.00") + "%");
    }


    void Update(){
	    // Polled each frame; the state only moves forward here, and InitPlayMovie resets it to
	    // PM_STATE_0.
	    switch (playMovieState) {
		case PM_STATE_0:
			if (isDownMovie) {
				// Loads once and leaves PM_STATE_0 at once, so mmt.Load is not repeated on later
				// frames.
				mmt.Load(loadPath_Movie);
				playMovieState = PM_STATE_2;
			}
			break;
		case PM_STATE_2:
			// Waits here while onMovieComplete is null; once it has run, autoplay is switched on
			// and the state moves to playing.
			if (onMovieComplete != null) {
				onMovieComplete ();
                mmt.m_bAutoPlay = true;
				playMovieState = PM_STATE_3;
			}
		    break;
        case PM_STATE_3:
            if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)  //测试视频循环（不卸载）
            {
                judgeVideoPlay++; 
                // At least 36 Update calls must pass since the last seek before the segment end is
                // checked; then a random idle segment index in [0, videoNum) is chosen.
                if (judgeVideoPlay >= 36 && mmt.GetSeekPosition() / 1000 >= (curActionTime[1]))
                {               
                    judgeVideoPlay = 0;
                   videoIndex =  UnityEngine.Random.Range(0, videoNum);
                   curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].ideo_begin[videoIndex];
                    curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].ideo_end[videoIndex];                   
                    nextVideoType = TYPE_IDLE;
                    Debug.Log("=== change next time:" + mmt.GetSeekPosition() / 1000 + " SeekBarValue" + mmt.GetSeekBarValue() + " videoIndex:" + videoIndex + " begin:" + curActionTime[0] + " end:" + curActionTime[1]+" state:"+mmt.GetCurrentState());
                    // The seek takes a fraction of the whole clip: begin 12 with allTime 60 gives
                    // 0.2. The float cast keeps the division from truncating to 0.
                    float _time = (float)curActionTime[0] / GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].allTime;
                    Debug.Log(""+curActionTime[0]+" "+ GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].allTime+" _time : "+_time);
                    mmt.SetSeekBarValue(_time);
                    
				}
			} else {
				// The state is set to PM_STATE_4 before onMovieEnd runs, so when the callback
				// starts another clip through InitPlayMovie, its reset to PM_STATE_0 is what
				// remains.
				if( mmt.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.END ) {
					playMovieState = PM_STATE_4;
					if (onMovieEnd != null) {
						onMovieEnd ();
					}
				}
			}
			break;
		// Ended: nothing happens until InitPlayMovie is called again.
		case PM_STATE_4:
			break;
		default:
			break;
		}
    }
    /// <summary>
    /// Builds the idle and touch lists for the current girl and clothes, loads the segment table,
    /// unloads the current clip and starts idle playback from index 0. Outside test mode
    /// newIdleVideoDataList needs at least one row.
    /// </summary>
    public void InitVideoData()
    {
        newIdleVideoDataList = InitIdleVideoData();
        IdleVideoNum = newIdleVideoDataList.Count;
        newTouchVideoDataList = InitTouchVideoData();
        TouchVideoNum = newTouchVideoDataList.Count;
        InitReplacementVideoData();
        mmt.Stop();
        mmt.UnLoad();
        curVideoNum = 0;
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            // Test mode plays the bundled Replacement/Girl0/5000 clip.
            InitPlayMovie("Replacement", "Girl0", "5000", true, () => { }, Event_OnMovieEnd);
        }
        else
        {
            Debug.Log("newIdleVideoDataList[curVideoNum].cloth " + newIdleVideoDataList[curVideoNum].cloth );
            // Rows with cloth 5000 or 5102 are played with _packagePath true; every other cloth
            // value takes the download path.
            if (newIdleVideoDataList[curVideoNum].cloth == 5000 || newIdleVideoDataList[curVideoNum].cloth == 5102)   //偷懒用等于
            {
                InitPlayMovie(newIdleVideoDataList[curVideoNum].url, newIdleVideoDataList[curVideoNum].stage, newIdleVideoDataList[curVideoNum].videoName, true, () => { }, Event_OnMovieEnd);

            }
            else
            {
                InitPlayMovie(newIdleVideoDataList[curVideoNum].url, newIdleVideoDataList[curVideoNum].stage, newIdleVideoDataList[curVideoNum].videoName, false, () => { }, Event_OnMovieEnd);

            }
            textTips.text = "视频名：" + newIdleVideoDataList[curVideoNum].videoName;          
        }

    }
    /// <summary>
    /// 初始化换场视频数据
    /// </summary>
    public void InitReplacementVideoData()
    {
        // The segment count comes from ideo_begin, and ideo_end is read at the same indices;
        // ReplacementVideoData is indexed by the current girl id.
        videoNum = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].ideo_begin.Length;
        videoIndex = 0;
        curActionTime = new int[2];
        curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].ideo_begin[videoIndex];
        curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].ideo_end[videoIndex];
        nextVideoIndex = -1;
        videoType = TYPE_IDLE;
        nextVideoType = TYPE_IDLE;
    }
    /// <summary>
    /// Keeps, in table order, the ToolFunc idle rows whose girl and cloth match the player's
    /// current girl and clothes; no match yields an empty list.
    /// </summary>
    public List<NewIdleVideoData> InitIdleVideoData()
    {
        int girlID = PlayerManager.Instance.playerData.curGirlId;
        int clothesID = PlayerManager.Instance.playerData.curClothesId;
        Debug.Log("InitIdleVideoData girlID " + girlID);
        List<NewIdleVideoData> newIdleVideoData = new List<NewIdleVideoData>();
        NewIdleVideoData[] temp = ToolFunc.InitIdleVideoData();
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i].girl == girlID && temp[i].cloth == clothesID)
            {
                newIdleVideoData.Add(temp[i]);
            }
        }
        return newIdleVideoData;
    }
    /// <summary>
    /// 获取触摸列表 根据当前配装及表格数据等
    /// </summary>
    public List<NewTouchVideoData> InitTouchVideoData()
    {
        // Same filter as InitIdleVideoData, applied to the touch table.
        int girlID = PlayerManager.Instance.playerData.curGirlId;
        int clothesID = PlayerManager.Instance.playerData.curClothesId;
        List<NewTouchVideoData> newTouchVideoData = new List<NewTouchVideoData>();
        NewTouchVideoData[] temp = ToolFunc.InitTouchVideoData();
        for (int i = 0; i < temp.Length; i++)
        {
            if (temp[i].girl == girlID && temp[i].cloth == clothesID)
            {
                newTouchVideoData.Add(temp[i]);
            }
        }
        return newTouchVideoData;
    }

    /// <summary>
    /// 播放下一个视频
    /// </summary>
    public void Event_OnMovieEnd()
    {
        Debug.Log("播放完毕，卸载视频");
        mmt.Stop();
        mmt.UnLoad();
        // Advances cyclically: with three idle clips the index goes 0, 1, 2, 0; with one clip it
        // stays 0.
        if (curVideoNum < IdleVideoNum - 1)
        {
            curVideoNum++;
        }
        else
        {
            curVideoNum = 0;
        }
        // Each chained call passes Event_OnMovieEnd again, so the rotation continues clip after
        // clip.
        if (newIdleVideoDataList[curVideoNum].cloth == 5000 || newIdleVideoDataList[curVideoNum].cloth == 5102)   //偷懒用等于
        {
            InitPlayMovie(newIdleVideoDataList[curVideoNum].url, newIdleVideoDataList[curVideoNum].stage, newIdleVideoDataList[curVideoNum].videoName, true, () => { Debug.Log("OnMovieComplete"); }, Event_OnMovieEnd);
            textTips.text = "视频名：" + newIdleVideoDataList[curVideoNum].videoName;

        }
        else
        {
            InitPlayMovie(newIdleVideoDataList[curVideoNum].url, newIdleVideoDataList[curVideoNum].stage, newIdleVideoDataList[curVideoNum].videoName, false, () => { Debug.Log("OnMovieComplete"); }, Event_OnMovieEnd);
            textTips.text = "视频名：" + newIdleVideoDataList[curVideoNum].videoName;
        }     
    }
    /// <summary>
    /// Picks the touch clip for the touched part that the player qualifies for and plays it, or in
    /// test mode seeks to a random touch segment.
    /// </summary>
    public void PlayAnotherVideo(TouchType typeID)
    {
        StopAllCoroutines();
        // In loop-test mode the clip stays loaded and only seeks to the touch segment.
        if (Main.instance.testGameType != Main.GameType.GAMETYPE_TEST_MOVE)
        {
            mmt.Stop();
            mmt.UnLoad();
        }

        List<NewTouchVideoData> temp = new List<NewTouchVideoData>();    //首先挑选当前属性达标的视频
        NewTouchVideoData tempData = new NewTouchVideoData();
        if (newTouchVideoDataList != null && newTouchVideoDataList.Count > 0)
        {
            for (int i = 0; i < newTouchVideoDataList.Count; i++)
            {
                // A row qualifies when its part matches typeID and the player's charm, knowledge
                // and commerce each reach the row's requirement.
                if (newTouchVideoDataList[i].part == (int)typeID)
                {
                    if (PlayerManager.Instance.playerData.charm >= newTouchVideoDataList[i].charm && PlayerManager.Instance.playerData.knowledge >= newTouchVideoDataList[i].knowledge && PlayerManager.Instance.playerData.commerce >= newTouchVideoDataList[i].commerce)
                    {
                        temp.Add(newTouchVideoDataList[i]);
                    }
                }
            }
        }
        // Girl 0 ranks by charm, girl 1 by knowledge and girl 2 by commerce; the >= test lets a
        // later row win ties, so of charm rows 0, 20, 20 the last is chosen. If nothing qualifies,
        // tempData stays a default-constructed NewTouchVideoData.
        int maxValue = 0;   //挑选出 魅力值最高的视频
        if (temp != null && temp.Count > 0)
        {
            for (int i = 0; i < temp.Count; i++)
            {
                if (temp[i].girl == 0)
                {
                    if (temp[i].charm >= maxValue)
                    {
                        maxValue = temp[i].charm;
                        tempData = temp[i];
                    }
                }
                if (temp[i].girl == 1)
                {
                    if (temp[i].knowledge >= maxValue)
                    {
                        maxValue = temp[i].knowledge;
                        tempData = temp[i];
                    }
                }
                if (temp[i].girl == 2)
                {
                    if (temp[i].commerce >= maxValue)
                    {
                        maxValue = temp[i].commerce;
                        tempData = temp[i];
                    }
                }
            }
        }
        Debug.Log("=maxValueTouchVideoData.charm=" + tempData.charm);
        // With no eligible clip, the idle clip plays again.
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            // One random index serves the touch begin and end arrays; a TouchType other than the
            // four cases keeps the previous segment.
            videoIndex = UnityEngine.Random.Range(0, videoNum);
            switch (typeID)
            {
                case TouchType.FACE:
                    curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchFace_begin[videoIndex];
                    curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchFace_end[videoIndex];
                    break;
                case TouchType.CHEST:
                    curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchChest_begin[videoIndex];
                    curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchChest_end[videoIndex];
                    break;
                case TouchType.HAND:
                    curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchHand_begin[videoIndex];
                    curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchHand_end[videoIndex];
                    break;
                case TouchType.LEG:
                    curActionTime[0] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchLeg_begin[videoIndex];
                    curActionTime[1] = GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].touchLeg_end[videoIndex];
                    break;
            }         
            float _time = (float)curActionTime[0] / GameInfoManager.ReplacementVideoData[PlayerManager.Instance.playerData.curGirlId].allTime;
            // Resetting the counter makes Update wait another 36 calls before checking this
            // segment's end.
            judgeVideoPlay = 0;
            mmt.SetSeekBarValue(_time);
        }
        else
        {
            if (temp.Count == 0)
            {
                Event_OnTouchMovieEnd();
            }
            else if (newIdleVideoDataList[curVideoNum].cloth == 5000 || newIdleVideoDataList[curVideoNum].cloth == 5102)   //偷懒用等于
            {
                InitPlayMovie(tempData.url, tempData.stage, tempData.videoName, true, () => { Debug.Log("OnAnotherMovieComplete"); }, Event_OnTouchMovieEnd);
            }
            else
            {
                InitPlayMovie(tempData.url, tempData.stage, tempData.videoName, false, () => { Debug.Log("OnAnotherMovieComplete"); }, Event_OnTouchMovieEnd);
            }
        }
    }
    /// <summary>
    /// Resumes the idle clip at curVideoNum, which touch playback did not change, passing true for
    /// the package flag and Event_OnMovieEnd so the idle rotation continues.
    /// </summary>
    private void Event_OnTouchMovieEnd()
    {
        mmt.Stop();
        mmt.UnLoad();
        InitPlayMovie(newIdleVideoDataList[curVideoNum].url, newIdleVideoDataList[curVideoNum].stage, newIdleVideoDataList[curVideoNum].videoName, true, () => { Debug.Log("OnMovieComplete"); }, Event_OnMovieEnd);
    }
}
