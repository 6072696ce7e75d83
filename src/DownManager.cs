/*
 * Fetches one file at a time into Application.persistentDataPath. InitDown first swaps in the
 * caller's callbacks and calls StopAll. If the file is already on disk, onDownComplete runs at
 * once. Otherwise the built URL goes to DownloadFile._Instance, with progress, size and completion
 * callbacks registered on the returned handle. Complete forwards to onDownComplete only for the
 * path recorded in curSavePath, so a newer InitDown silences finishes from earlier requests.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class DownManager : MonoBehaviour
{
    public static DownManager instance;

    //总大小 已下载大小
    public string downInfo;
    public static float f_down;

    public delegate void OnDown(string _s, float _f);

    public OnDown onDown;

    public delegate void OnDownComplete();

    public OnDownComplete onDownComplete;

    private FileStream fs;
    /// <summary>
    /// StopAll and DownComplete close these two streams.
    /// </summary>
    private Stream ns;
    /// <summary>
    /// The file the last InitDown asked for; only its completion reaches onDownComplete.
    /// </summary>
    private string curSavePath;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitDown(string _url, string _folder, string _fileName, OnDown _onDown = null, OnDownComplete _onDownComplete = null, bool isBackgroud = false)
    {
        onDown = _onDown;
        onDownComplete = _onDownComplete;

        // StopAll acts only when Main.instance.downFirst is true. It then also stops every
        // coroutine on this component.
        StopAll();

        // _folder is joined without a separator, so it is expected to start with "/". With base B,
        // folder "/a" and name "b.mp4", the URL is B + "/a/b.mp4".
        string savefolder = Application.persistentDataPath + _folder;
        string savePath = Application.persistentDataPath + _folder + "/" + _fileName;
        curSavePath = savePath;
        // Needs Main.instance and its panel_Cos to exist, or this line throws before any download
        // starts.
        Main.instance.panel_Cos.textDownLoadTiShi.text = "DownLoadPath:" + savePath;

        Debug.Log("url : " + _url + _folder + _fileName + " ===_folder" + _folder + " ===_fileName" + _fileName + " ===savePath : " + savePath);
        if (!File.Exists(savePath))
        {
            if (isBackgroud)
            {
                // The coroutine contains no yield other than yield break, so StartCoroutine runs
                // it to the end in this same call.
                StartCoroutine(StartDownload1(_url + _folder + "/" + _fileName, savefolder, savePath));
            }
            else
            {
                StartDownload2(_url + _folder + "/" + _fileName, savefolder, savePath);
            }
        }
        else
        {
            if (onDownComplete != null)
            {
                onDownComplete();
            }
        }
    }

    public void StopAll()
    {
        if (Main.instance.downFirst)
        {
            if (fs != null)
            {
                fs.Close();
            }
            if (ns != null)
            {
                ns.Close();
            }
            StopAllCoroutines();
        }
    }

    public IEnumerator StartDownload1(string uri, string _folder, string saveFile)
    {
        //加上时间戳
        string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        // A time stamp to the second makes the URL differ from earlier seconds', so cached copies are not reused.
        uri += "?v=" + timeStamp;

        // The folder is created before the downloader gets the save path.
        if (!Directory.Exists(_folder))
        {
            Directory.CreateDirectory(_folder);
        }
        if (File.Exists(saveFile))
        {
            if (onDownComplete != null)
            {
                onDownComplete();
            }
            yield break;
        }
        //开始下载
        _DownloadHandler _handle = DownloadFile._Instance.StartDownload(uri, saveFile);
        // A null handle registers no callbacks, so onDownComplete is never called for this
        // request.
        if (_handle == null)
            yield break;
        //进度回调
        _handle.RegisterProgressBack(Progress1);
        //总文件大小回调
        _handle.RegisterReceiveTotalLengthBack(Total);
        //完成回调
        _handle.RegisterCompleteBack(Complete);
    }

    public void StartDownload2(string uri, string _folder, string saveFile)
    {
        //加上时间戳
        string timeStamp = System.DateTime.Now.ToString("yyyyMMddHHmmss");
        // The same per-second query string as StartDownload1 is appended here.
        uri += "?v=" + timeStamp;

        if (!Directory.Exists(_folder))
        {
            Directory.CreateDirectory(_folder);
        }
        if (File.Exists(saveFile))
        {
            if (onDownComplete != null)
            {
                onDownComplete();
            }
            return;
        }
        //开始下载
        _DownloadHandler _handle = DownloadFile._Instance.StartDownload(uri, saveFile);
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

        // A download asked for before the last InitDown does not call the new caller back.
        if (path == curSavePath && onDownComplete != null)
        {
            onDownComplete();
        }
    }

    void Total(int length)
    {
    }

    void Progress1(float progress)
    {
    }

    public void DownComplete(string saveFile)
    {
        // This assumes both streams are set. The rename from saveFile + ".tmp" throws if saveFile
        // already exists.
        ns.Close();
        fs.Close();
        File.Move(saveFile + ".tmp", saveFile);

        if (onDownComplete != null)
        {
            onDownComplete();
        }
    }
}
