/*
 * Plays one video through mmt once the video file is available. InitPlayMovie works out the save
 * and load paths for the editor or for Android and iOS. It then either treats a packaged file as
 * ready or downloads into streaming or persistent storage. Complete or an existing file sets
 * isDownMovie. Update then runs a state machine: load, run onMovieComplete and turn on autoplay,
 * wait for END, run onMovieEnd. On any other platform neither branch runs, so the state stays at
 * 0.
 */
using UnityEngine;

public class GameVideoPlayCtrl : MonoBehaviour {

    public MediaPlayerCtrl mmt;

    string saveFolder = string.Empty;
    string savePath_Movie = string.Empty;
    string loadPath_Movie = string.Empty;
    bool isDownMovie = false;

    public delegate void OnMovieComplete();
    public OnMovieComplete onMovieComplete;
    public delegate void OnMovieEnd();
    public OnMovieEnd onMovieEnd;

    bool packagePath;

    public int playMovieState;
    public const int PM_STATE_0 = 0;
    public const int PM_STATE_2 = 2;
    public const int PM_STATE_3 = 3;
    public const int PM_STATE_4 = 4;
    public const int PM_STATE_5 = 5;
    public const int PM_STATE_6 = 6;

    //-----------------------------------------------------------------------------

    public void InitPlayMovie(string videoURL, string videoStage, string videoName, bool _packagePath, OnMovieComplete _onMovieComplete = null, OnMovieEnd _onMovieEnd = null)
    {
        isDownMovie = false;
        packagePath = _packagePath;
        string path = "/" + videoURL + "/" + videoStage;
        // Callbacks are overwritten only when non-null, so omitting one keeps the previous clip's
        // handler.
        if (_onMovieComplete != null)
        {
            onMovieComplete = _onMovieComplete;
        }
        if (_onMovieEnd != null)
        {
            onMovieEnd = _onMovieEnd;
        }
        // Resetting to state 0 makes Update wait for the new file even if an earlier clip had
        // finished.
        playMovieState = PM_STATE_0;
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            //初始化
            Debug.Log("开始播放点击");
            saveFolder = Application.streamingAssetsPath + path;
            savePath_Movie = Application.streamingAssetsPath + path + "/" + videoName + ".mp4";
            // In the editor the file is saved under streamingAssetsPath, but loaded by a relative
            // path. With videoURL "v", stage "s" and name "n", the load path is "v/s/n.mp4".
            loadPath_Movie = videoURL + "/" + videoStage + "/" + videoName + ".mp4";
            if (packagePath)
            {
                isDownMovie = true;
            }
            else
            {
                isDownMovie = false;
                StartDownload2(Config.downLoadURL + path + "/" + videoName + ".mp4", saveFolder, savePath_Movie);
            }
        }
        else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (packagePath)
            {
                isDownMovie = true;
                saveFolder = Application.streamingAssetsPath + path;
                // For packaged mobile video nothing is downloaded, and the relative path serves as
                // both save and load path.
                savePath_Movie = videoURL + "/" + videoStage + "/" + videoName + ".mp4";
                loadPath_Movie = savePath_Movie;
            }
            else
            {
                isDownMovie = false;
                saveFolder = Application.persistentDataPath + path;
                savePath_Movie = Application.persistentDataPath + path + "/" + videoName + ".mp4";
                loadPath_Movie = "file://" + savePath_Movie;
                StartDownload2(Config.downLoadURL + path + "/" + videoName + ".mp4", saveFolder, savePath_Movie);
            }
        }
    }

    public void StartDownload2(string uri, string _folder, string saveFile)
    {
        //加上时间戳
        string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        uri += "?v=" + timeStamp;

        if (!System.IO.Directory.Exists(_folder))
        {
            System.IO.Directory.CreateDirectory(_folder);
        }
        // An existing file skips the download, and Update loads it on the next frame.
        if (System.IO.File.Exists(saveFile))
        {
            isDownMovie = true;
            return;
        }
        //开始下载
        _DownloadHandler _handle = DownloadFile._Instance.StartDownload(uri, saveFile);
        // With no handle, isDownMovie stays false and Update remains in state 0.
        if (_handle == null)
            return;
        //进度回调
        _handle.RegisterProgressBack(Progress1);
        //总文件大小回调
        _handle.RegisterReceiveTotalLengthBack(Total);
        //完成回调
        _handle.RegisterCompleteBack(Complete);
    }

    void Complete(string path)
    {
        Debug.Log("下载完成，文件路径=>" + path);

        // Update sees this flag and loads the clip on its next frame; a download begun for an
        // earlier clip does not count.
        if (path == savePath_Movie)
        {
            isDownMovie = true;
        }
    }

    void Total(int length)
    {
    }

    void Progress1(float progress)
    {
    }


    void Update()
    {
        // States: 0 waits for the file, 2 starts playing, 3 waits for END; 4 is final.
        switch (playMovieState)
        {
            case PM_STATE_0:
                if (isDownMovie)
                {
                    // Loading happens only once, because the state moves to 2 on the same frame.
                    mmt.Load(loadPath_Movie);
                    playMovieState = PM_STATE_2;

                    Debug.Log("下载好了，开始播放");
                }
                break;
            case PM_STATE_2:
                // Runs the completion callback, if any, then enables autoplay.
                Debug.Log("正在播放");
                if (onMovieComplete != null)
                {
                    onMovieComplete();
                }
                mmt.m_bAutoPlay = true;
                playMovieState = PM_STATE_3;
                break;
            case PM_STATE_3:
                // State 3 polls the player every frame until it reports END. onMovieEnd then fires
                // once, and state 4 stops further work.
                if (mmt.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.END)
                {
                    Debug.Log("播放完毕");
                    playMovieState = PM_STATE_4;
                    if (onMovieEnd != null)
                    {
                        onMovieEnd();
                    }
                }
                break;
            case PM_STATE_4:
                break;
        }
    }
}
