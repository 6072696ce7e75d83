// Stand-in for the video plug-in's player component (a renderer, not rebuilt): Load checks that the
// file exists (ERROR if not), the clip is READY, PLAYING on Play or m_bAutoPlay, and END after
// ClipSeconds of simulated time; seek values follow that clip length. A file name set in the
// inspector is loaded at Start.
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY = 0, READY = 1, END = 2, PLAYING = 3, PAUSED = 4, STOPPED = 5, ERROR = 6 }

    /// <summary>Every clip lasts this many seconds.</summary>
    public static float ClipSeconds = 3;

    public GameObject[] m_TargetMaterial;
    public bool m_bAutoPlay = true;
    public string m_strFileName = "";
    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;
    float position;

    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        string path = strFileName.StartsWith("file://") ? strFileName.Substring(7) : Path.Combine(Application.streamingAssetsPath, strFileName);
        position = 0;
        state = File.Exists(path) ? MEDIAPLAYER_STATE.READY : MEDIAPLAYER_STATE.ERROR;
        Debug.Log("MediaPlayerCtrl Load " + strFileName + " : " + state);
    }
    public void UnLoad() { state = MEDIAPLAYER_STATE.NOT_READY; position = 0; }
    public void Play() { if (state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR) state = MEDIAPLAYER_STATE.PLAYING; }
    public void Pause() { if (state == MEDIAPLAYER_STATE.PLAYING) state = MEDIAPLAYER_STATE.PAUSED; }
    public void Stop() { if (state != MEDIAPLAYER_STATE.NOT_READY && state != MEDIAPLAYER_STATE.ERROR) state = MEDIAPLAYER_STATE.STOPPED; }
    public MEDIAPLAYER_STATE GetCurrentState() { return state; }
    public int GetSeekPosition() { return (int)(position * 1000); }
    public float GetSeekBarValue() { return position / ClipSeconds; }
    public void SetSeekBarValue(float fValue) { position = fValue * ClipSeconds; }

    void Start()
    {
        if (m_strFileName != "") Load(m_strFileName);
    }

    void Update()
    {
        if (state == MEDIAPLAYER_STATE.READY && m_bAutoPlay) state = MEDIAPLAYER_STATE.PLAYING;
        if (state != MEDIAPLAYER_STATE.PLAYING) return;
        position += Time.unscaledDeltaTime;
        if (position >= ClipSeconds) { position = ClipSeconds; state = MEDIAPLAYER_STATE.END; }
    }
}
