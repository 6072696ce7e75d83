/*
 * Plays sound through three AudioSources on the manager's own object: looping background music,
 * numbered effects and clips handed in after a download. DoSomeThings must run before any other
 * method, because the sources are null until then. One flag, on at start, is applied as mute each
 * time a clip starts, and setSoundOn and setSoundOff apply it to all three sources at once. Each
 * source holds one clip, so a new Play replaces the one before.
 */
using UnityEngine;

/// <summary>
/// Background music, numbered sound effects and downloaded voice clips, with one switch that
/// mutes them all.
/// </summary>
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    private AudioSource backgroundSource;
    private AudioSource effectSource;
    private AudioSource downSource;
    private bool isSoundOn = true;

    static SoundManager()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("SoundManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            instance = go.AddComponent<SoundManager>();
        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 初始化: one source each for music, effects and voices.
    /// </summary>
    public void DoSomeThings()
    {
        backgroundSource = gameObject.AddComponent<AudioSource>();
        backgroundSource.loop = true;
        effectSource = gameObject.AddComponent<AudioSource>();
        downSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBackground(int index)
    {
        // Index 3 loads Sound/Background3 and cuts off whatever music was playing.
        backgroundSource.clip = Resources.Load<AudioClip>("Sound/Background" + index);
        backgroundSource.mute = !isSoundOn;
        backgroundSource.Play();
    }

    public void StopBackground()
    {
        backgroundSource.Stop();
    }

    public void PlayNewAUD(int index, bool loop = false)
    {
        effectSource.clip = Resources.Load<AudioClip>("Sound/AUD" + index);
        // Loop is set on every call, so a looping effect is replaced and stops at the next effect
        // played without looping.
        effectSource.loop = loop;
        effectSource.mute = !isSoundOn;
        effectSource.Play();
    }

    public void StopNewAUD()
    {
        effectSource.Stop();
    }

    public void PlayDownSound(AudioClip clip)
    {
        downSource.clip = clip;
        downSource.mute = !isSoundOn;
        downSource.Play();
    }

    public void StopDownSound()
    {
        downSource.Stop();
    }

    public bool GetDownSoundIsPlaying()
    {
        return downSource.isPlaying;
    }

    public bool getSound()
    {
        return isSoundOn;
    }

    public void setSoundOn()
    {
        SetMute(false);
    }

    public void setSoundOff()
    {
        SetMute(true);
    }

    private void SetMute(bool mute)
    {
        isSoundOn = !mute;
        backgroundSource.mute = mute;
        effectSource.mute = mute;
        downSource.mute = mute;
    }
}
