/*
 * Drives one audio tile in a collection list. Init shows either the lock overlay with its diamond
 * price or the record and play icon, SetImage loads a local cover, and clicks play, stop or
 * unlock. Play first stops every audio tile in the voice list. It then plays the mp3 from
 * persistentDataPath if the file exists, or downloads it there first while showing a loading
 * indicator. Unlocking follows the same confirm, deduct, mark and sync steps as the other
 * collection tiles and redraws the tile after a reply with code 0 and data 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 音频 预制体
/// </summary>
public class Prefab_VoiceScript : MonoBehaviour {

    public Image image_Cover;//音频封面图片
    public Image image_Pan;//封面上唱片图片
    public Image image_Play;//播放按钮
    public Image image_Stop;//停止按钮
    public Image image_Mask; //遮罩
    public Image image_Lock;
    public Image image_Coin;
    public Text text_CoinValue;
    public GameObject Image_Loading;
    /// <summary>
    /// This is set to false when a cover load starts and to true after the sprite has been applied.
    /// </summary>
    public bool loadImageOK = false;

    string iconSavePath;
    Sprite spr_img;

    int unLockPrice;//音频解锁价格
    PlayerZhenCangUIData curPzcud;
    int curGirlId;

    /// <summary>
    /// IsHaveVoice sets this as a side effect, so it holds the expected mp3 path whether or not the
    /// file exists.
    /// </summary>
    string Path; //声音路径

    DownFile downSoundFile; //声音文件


    public void Init(PlayerZhenCangUIData pzcud, int girlId)
    {
        curGirlId = girlId;

        if (pzcud.isLock)//锁了
        {
            image_Cover.gameObject.SetActive(true);
            image_Pan.gameObject.SetActive(false);
            image_Play.gameObject.SetActive(false);
            image_Stop.gameObject.SetActive(false);          
            image_Mask.gameObject.SetActive(true);
            image_Lock.gameObject.SetActive(true);
            image_Coin.gameObject.SetActive(true);
            text_CoinValue.gameObject.SetActive(true);
        }
        else//没锁
        {
            image_Cover.gameObject.SetActive(true);
            image_Pan.gameObject.SetActive(true);
            image_Play.gameObject.SetActive(true);
            image_Stop.gameObject.SetActive(false);
            image_Mask.gameObject.SetActive(false);
            image_Lock.gameObject.SetActive(false);
            image_Coin.gameObject.SetActive(false);
            text_CoinValue.gameObject.SetActive(false);
        }
        // The loading indicator is hidden on every Init, including the redraw after an unlock.
        Image_Loading.SetActive(false);
        unLockPrice = pzcud.price;
        text_CoinValue.text = pzcud.price.ToString();
        curPzcud = pzcud;
    }

    void Update()
    {
    
    }

    /// <summary>
    /// 设置音频封面截图
    /// </summary>
    public void SetImage(string _savePath)
    {
        iconSavePath = _savePath;

        Debug.Log("_savePath " + _savePath);

        StartCoroutine(LoadIcon());

    }

    IEnumerator LoadIcon()
    {

        loadImageOK = false;
        WWW www = new WWW("file://" + iconSavePath);


        while (!www.isDone)
            yield return 0;

        Texture2D newTexture = www.texture;
        // Vector2.zero puts the pivot at the bottom-left corner, and the rect covers the full
        // texture.
        spr_img = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);
        image_Cover.overrideSprite = spr_img;
        loadImageOK = true;
        Debug.Log("LoadPhotoListIcon end " + loadImageOK);

    }

    //播放
    public void OnClick_Play()
    {
        //停止其他的声音文件
        StopOtherVoice();
        Debug.Log("点击play,下载音频文件");

        // StopOtherVoice has already reset every tile's icons, this one included. An existing file
        // plays straight away, while a missing one is downloaded first.
        if (IsHaveVoice())
        {
            Debug.Log("存在音频文件");
            StartCoroutine(LoadSound(Path));
            
        }
        else
        {
            Debug.Log("不存在音频文件");
            Image_Loading.SetActive(true);
            DownLoadSound();

        }
    }


    //确定是否已经存在音频文件
    bool IsHaveVoice()
    {
        string tempPhotoPath = string.Empty;
        // For url x, stage 2 and name y, the expected file is y.mp3 under folder x/2 in
        // persistentDataPath.
        string tempRoot = "/" + curPzcud.url + "/" + curPzcud.stage + "/";
        string tempName = curPzcud.name + ".mp3";
        tempPhotoPath = Application.persistentDataPath + tempRoot + "/" + tempName;
        Path = tempPhotoPath;
        if (!System.IO.File.Exists(tempPhotoPath)) //没有文件
        {
            return false;
        }
        return true;
    }

    //停止
    public void OnClick_Stop()
    {
        Debug.Log("点击停止，停止下载音频文件");
        image_Play.gameObject.SetActive(true);
        image_Stop.gameObject.SetActive(false);
        // This restores the play icon and asks SoundManager to stop the downloaded sound;
        // StopOtherVoice calls it on every tile.
        SoundManager.instance.StopDownSound();
    }

    //解锁
    public void OnClick_Buy()
    {
        PopUpManager.instance.ShowPopUp("解锁", "解锁音频需要花费<color=#f1b741>" + unLockPrice + "</color>钻石，是否继续？", OnYes, OnNo);
    }

    void OnYes()
    {
        // The deduction happens on the local record before the server call, and ChangePlayerInfo
        // then sends the whole record.
        if (PlayerManager.Instance.playerData.diamond >= unLockPrice)
        {
            PlayerManager.Instance.playerData.diamond -= unLockPrice;
            ToolFunc.UpdateZhenCangData(curPzcud.id, curGirlId, true);
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnBuyItemComplete);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_DIAMOND);
        }
    }

    void OnNo()
    {
        Debug.Log("ClickNO");
    }

    private void OnBuyItemComplete(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp msg = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (msg.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                Main.instance.UpdateTopBar();
                curPzcud.isLock = false;
                Init(curPzcud, curGirlId);
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
            }
        }
    }


    /// <summary>
    /// 下载音频文件
    /// </summary>
    void DownLoadSound()
    {
        downSoundFile = new DownFile();
        downSoundFile.downIndex = 0;
        downSoundFile.downUrl = Config.downLoadURL; //下载地址
        // OnDownOneComplete reads the file back from this folder and name, which is the same
        // location IsHaveVoice checks on later plays.
        downSoundFile.downFolder = "/" + curPzcud.url + "/" + curPzcud.stage; //url+阶段
        downSoundFile.downFileName = curPzcud.name + ".mp3";  //文件名称+.mp3

        DownManager.instance.InitDown(downSoundFile.downUrl, downSoundFile.downFolder, downSoundFile.downFileName, OnDown, OnDownOneComplete,false);

    }

    void OnDown(string _s, float _f)
    {
    }

    void OnDownOneComplete()
    {
        string tempSavePath = Application.persistentDataPath + downSoundFile.downFolder + "/" + downSoundFile.downFileName;

        StartCoroutine(LoadSound(tempSavePath));
    }

    IEnumerator LoadSound(string _savePath)
    {
        Debug.Log("LoadSound " + _savePath);

        WWW www = new WWW("file://" + _savePath);
        while (!www.isDone)
            yield return 0;

        SoundManager.instance.PlayDownSound(www.audioClip);

        Image_Loading.SetActive(false);
        image_Play.gameObject.SetActive(false);
        image_Stop.gameObject.SetActive(true);

    }
    

    /// <summary>
    /// 停止本地下载的音频文件
    /// </summary>
    private void StopOtherVoice()
    {
        //找到所有的playScript对象
        Prefab_VoiceScript[] _pvss = Main.instance.panel_zhenCangList.ScrollView_Voice_Content.gameObject.GetComponentsInChildren<Prefab_VoiceScript>();
        
        // By default GetComponentsInChildren returns only active tiles, and an empty array when
        // there are none; the length check covers that case.
        if (_pvss!= null &&_pvss.Length > 0 )
        {
            for (int i = 0; i < _pvss.Length; i++ )
            {
                _pvss[i].OnClick_Stop();
            }
           
        }
      

    }
} 
