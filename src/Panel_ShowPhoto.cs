/*
 * Shows a player photo in a Unity panel, either from a sprite passed to Init or from a .jpg
 * fetched through DownManager by InitMaxPhoto. During the download, OnDown reveals the progress
 * panel. OnDownOneComplete rebuilds the local path from the same _downFile and starts LoadIcon,
 * which reads the file with WWW, hides the progress panel and swaps in a new full-size sprite.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Panel_ShowPhoto : MonoBehaviour
{
    public Image img_photo;

    public GameObject panel_DownLoadBg;
    public Text text_DownLoad;
    /// <summary>
    /// Written by InitMaxPhoto and read back in OnDownOneComplete, so a second InitMaxPhoto before
    /// the first completes makes both completions build the second path.
    /// </summary>
    DownFile _downFile;
    /// <summary>
    /// The sprite made for the last full-size photo, freed with its texture when the next one loads.
    /// </summary>
    Sprite maxPhoto;

    void Start()
    {
        
    }

    void Update()
    {

    }

    public void Init(Sprite img)
    {
        img_photo.overrideSprite = img;
    }


    public void OnClick_Close()
    {
        // With overrideSprite null the Image falls back to its own sprite field; maxPhoto is kept
        // until the next load frees it.
        img_photo.overrideSprite = null;
        gameObject.SetActive(false);
    }

    public void InitMaxPhoto(PlayerZhenCangUIData pzcud)
    {
        _downFile = new DownFile();
        _downFile.downIndex = 0;
        _downFile.downUrl = Config.downLoadURL;
        // The leading slash matters because OnDownOneComplete appends this straight to
        // persistentDataPath; url "a" and stage 2 give "/a/2".
        _downFile.downFolder = "/" + pzcud.url + "/" + pzcud.stage;
        _downFile.downFileName = pzcud.name + ".jpg";
        DownManager.instance.InitDown(_downFile.downUrl, _downFile.downFolder, _downFile.downFileName, OnDown, OnDownOneComplete, false);
    }
    void OnDown(string _s,float _f)
    {
        panel_DownLoadBg.SetActive(true);
        // The "0%" format scales by 100, so a progress of 0.42 shows as 42%.
        text_DownLoad.text = "图片下载:" + _f.ToString("0%");
        Debug.Log("_s:"+_s+"_f:"+_f);
    }
    void OnDownOneComplete()
    {
        string photoPath = Application.persistentDataPath + _downFile.downFolder + "/" + _downFile.downFileName;

        StartCoroutine(LoadIcon(photoPath));
    }
    private IEnumerator LoadIcon(string path)
    {
        WWW www = new WWW("file://" + path);
        while (!www.isDone)
        {
            yield return 0;
        }
        // A file that cannot be read is reported, and no placeholder is shown.
        if (!string.IsNullOrEmpty(www.error))
        {
            panel_DownLoadBg.SetActive(false);
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, www.error);
            www.Dispose();
            yield break;
        }
        Texture2D newTexture = www.texture;
        www.Dispose();
        panel_DownLoadBg.SetActive(false);
        // Skipped on the first load, when no earlier sprite exists.
        if (maxPhoto != null)
        {
            Destroy(maxPhoto.texture);
            Destroy(maxPhoto);
        }
        // The rect spans the whole texture, and pivot Vector2.zero puts the sprite origin at its
        // bottom-left corner.
        maxPhoto = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);
        img_photo.overrideSprite = maxPhoto;
    }
}
