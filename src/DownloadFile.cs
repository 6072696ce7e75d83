using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Downloads one file to a path, reporting progress, total length and completion on the main
/// thread. Asking again for a path that is still downloading gives the running download's handler
/// and sets isDowning.
/// </summary>
public class DownloadFile : MonoBehaviour
{
    private static DownloadFile instance;
    public static DownloadFile _Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("Download");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DownloadFile>();
            }
            return instance;
        }
    }

    /// <summary>
    /// True when the last StartDownload found that file already on its way.
    /// </summary>
    public static bool isDowning;

    private Dictionary<string, _DownloadHandler> running = new Dictionary<string, _DownloadHandler>();

    public _DownloadHandler StartDownload(string url, string savePath)
    {
        _DownloadHandler handler;
        isDowning = running.TryGetValue(savePath, out handler);
        if (!isDowning)
        {
            handler = new _DownloadHandler();
            running[savePath] = handler;
            StartCoroutine(Download(url, savePath, handler));
        }
        return handler;
    }

    private IEnumerator Download(string url, string savePath, _DownloadHandler handler)
    {
        // Callers register their callbacks after StartDownload returns.
        yield return null;
        WWW www = new WWW(url);
        yield return www;
        running.Remove(savePath);
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError("Download " + url + " : " + www.error);
            yield break;
        }
        handler.OnReceive(www.bytes.Length, www.bytes.Length);
        string tempPath = savePath + ".temp";
        File.WriteAllBytes(tempPath, www.bytes);
        File.Move(tempPath, savePath, true);
        handler.OnComplete(savePath);
    }
}
