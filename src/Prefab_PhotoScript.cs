/*
 * Drives one photo tile in a collection list. Init shows the lock overlay and diamond price for
 * locked photos, SetImage loads a local thumbnail, and clicks either unlock or view the photo.
 * Unlocking asks for confirmation, deducts diamonds locally, marks the entry unlocked through
 * ToolFunc and sends the player record; a reply with code 0 and data 0 redraws the tile as
 * unlocked. Viewing downloads the full photo under persistentDataPath and passes the loaded sprite
 * to Main for display. Init must run before either click, since both read the stored entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 照片 预制体
/// </summary>
public class Prefab_PhotoScript : MonoBehaviour {

    public Image image_Load; //图片在加载中
    public Image image_Mask; //遮罩
    public Image image_Lock; //锁
    public Image image_Coin; //金币
    public Text text_CoinNum; //价格
    /// <summary>
    /// This is false while a thumbnail load is in progress and true once its sprite has been
    /// applied.
    /// </summary>
    public bool loadImageOK = false;

    Sprite spr_img;
    string iconSavePath;
    int unLockPrice;//照片解锁价格
    int curGirlId;
    PlayerZhenCangUIData curPzcud;

    DownFile _downFile;

    //设置照片信息
    public void Init(PlayerZhenCangUIData pzcud, int girlId)
    {
        if (pzcud.isLock) // isLock = true  表示该照片未解锁
        {
            image_Mask.gameObject.SetActive(true);
            image_Lock.gameObject.SetActive(true);
            image_Coin.gameObject.SetActive(true);
            text_CoinNum.gameObject.SetActive(true);
            // The price is stored only for locked entries; for an unlocked one, unLockPrice keeps
            // whatever it held before.
            unLockPrice = pzcud.price;
            text_CoinNum.text = unLockPrice.ToString();
        }
        else
        {
            image_Mask.gameObject.SetActive(false);
            image_Lock.gameObject.SetActive(false);
            image_Coin.gameObject.SetActive(false);
            text_CoinNum.gameObject.SetActive(false);
        }
        curGirlId = girlId;
        curPzcud = pzcud;
    }

    //设置照片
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

        
        // Yielding 0 waits one frame per check until the read finishes.
        while (!www.isDone)
            yield return 0;

        Texture2D newTexture = www.texture;
        // The sprite spans the whole texture, with its pivot at the bottom-left corner.
        spr_img = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);
        image_Load.overrideSprite = spr_img;
        loadImageOK = true;
        Debug.Log("LoadPhotoListIcon end " + loadImageOK);

    }

    //查看照片
    public void OnClick_Play()
    {
        DownLoadPhoto(curPzcud); //下载照片
    }
    
    //解锁照片
    public void OnClick_Buy()
    {
        PopUpManager.instance.ShowPopUp("解锁", "解锁照片需要花费<color=#f1b741>" + unLockPrice + "</color>钻石，是否继续？", OnYes, OnNo);
    }

    void OnYes()
    {
        // The balance check and the deduction happen on the local record; the server receives only
        // the resulting record.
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

    //下载照片
    public void DownLoadPhoto(PlayerZhenCangUIData pzcud)
    {
        _downFile = new DownFile();
        _downFile.downIndex = 0;
        _downFile.downUrl = Config.downLoadURL; //下载地址
        // With url x, stage 2 and name y, the photo is fetched into folder /x/2 as y.jpg.
        _downFile.downFolder = "/" + pzcud.url + "/" + pzcud.stage; //url+阶段
        _downFile.downFileName = pzcud.name + ".jpg";  //照片名称.jpg

        DownManager.instance.InitDown(_downFile.downUrl, _downFile.downFolder, _downFile.downFileName, OnDown, OnDownOneComplete,false);
    }

    void OnDown(string _s, float _f)
    {
        Debug.Log("_s:" + _s + "_f:" + _f);
    }

    void OnDownOneComplete()
    {
        // The photo is read back from persistentDataPath plus the folder and file name set in
        // DownLoadPhoto.
        string tempPhotoPath = Application.persistentDataPath + _downFile.downFolder + "/" + _downFile.downFileName;
        StartCoroutine(LoadIcon(tempPhotoPath));

    }

    IEnumerator LoadIcon(string path)
    {
        WWW www = new WWW("file://" + path);
        while (!www.isDone)
            yield return 0;

        Texture2D newTexture = www.texture;
        Sprite s = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);

        Main.instance.ShowPanelShowPhoto(s);
    }
}
