/*
 * Drives one video tile in a collection list. Init toggles the lock overlay and play icon
 * according to isLock and sets the title and diamond price, SetImage loads a local thumbnail, and
 * clicks either unlock or play the video. Unlocking asks for confirmation, deducts diamonds
 * locally, marks the entry through ToolFunc and sends the player record; a reply with code 0 and
 * data 0 redraws the tile as unlocked. Playing builds a story video entry from the stored url,
 * stage, name and title, then opens the movie panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 视频 预制体
/// </summary>
public class Prefab_VideoScript : MonoBehaviour {

    public Image image_Load;//图片在加载中
    public Image image_Play;
    public Image image_bottom;
    public Text text_VideoName;
    public Image image_Mask; //遮罩
    public Image image_Lock;
    public Image image_Coin;
    public Text text_Coin;

    public bool loadImageOK = false;

    string iconSavePath;
    Sprite spr_img;

    int unLockPrice;//视频解锁价格
    PlayerZhenCangUIData curPlayerZhenCangUIData;
    int curGirlId;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(PlayerZhenCangUIData pzcud, int girlId)
    {
        curGirlId = girlId;

        // The thumbnail, bottom strip and title stay visible in both states; only the play icon
        // and the lock, mask and price elements switch.
        if (pzcud.isLock)//锁住了
        {
            image_Load.gameObject.SetActive(true);
            image_Play.gameObject.SetActive(false); 
            image_bottom.gameObject.SetActive(true);
            text_VideoName.gameObject.SetActive(true);           
            image_Mask.gameObject.SetActive(true);
            image_Lock.gameObject.SetActive(true);
            image_Coin.gameObject.SetActive(true);
            text_Coin.gameObject.SetActive(true);
        }
        else//解锁状态
        {
            image_Load.gameObject.SetActive(true);
            image_Play.gameObject.SetActive(true);
            image_bottom.gameObject.SetActive(true);
            text_VideoName.gameObject.SetActive(true);
            image_Mask.gameObject.SetActive(false);
            image_Lock.gameObject.SetActive(false);
            image_Coin.gameObject.SetActive(false);
            text_Coin.gameObject.SetActive(false);
        }
        text_VideoName.text = pzcud.text; 
        // The price text and unLockPrice are set even for unlocked entries, so they always match
        // the latest entry.
        text_Coin.text = pzcud.price.ToString();        

        unLockPrice = pzcud.price;
        curPlayerZhenCangUIData = pzcud;
    }

    //设置视频截图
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
        // Vector2.zero puts the sprite's pivot at its bottom-left corner, and the rect covers the
        // full texture.
        spr_img = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);
        image_Load.overrideSprite = spr_img;
        loadImageOK = true;

        Debug.Log("LoadPhotoListIcon end " + loadImageOK);

    }

    //点击 播放
    public void OnClick_Play()
    {
        Debug.Log("点击play");       

        // Only url, stage, name and title come from the tile; every other field is set to empty or
        // zero, and type is set to 1.
        NewStoryVideoInfo _info = new NewStoryVideoInfo();
        _info.id = 0;
        _info.nextName = string.Empty;
        _info.text = string.Empty;
        _info.choice = string.Empty;
        _info.branch = string.Empty;
        _info.dialog = string.Empty;
        _info.price = 0;
        _info.url = curPlayerZhenCangUIData.url;
        _info.stage = curPlayerZhenCangUIData.stage;
        _info.name = curPlayerZhenCangUIData.name;
        _info.title = curPlayerZhenCangUIData.text;
        _info.type = 1;
        _info.girlId = 0;
        _info.item = 0;
        _info.time = 0;
        _info.canPlay = false;

        // The movie panel opens first, then the list, main menu and top bar are hidden so that
        // only the panel stays visible.
        Main.instance.ShowPanelMovie(_info, Panel_Movie.MOVIE_TYPE_2);
        Main.instance.panel_zhenCangList.gameObject.SetActive(false);
        Main.instance.panel_newMainMenu.gameObject.SetActive(false);
        Main.instance.obj_topBar.gameObject.SetActive(false);
    }

    //点击 解锁
    public void OnClick_Buy()
    {
        PopUpManager.instance.ShowPopUp("解锁", "解锁视频需要花费<color=#f1b741>" + unLockPrice + "</color>钻石，是否继续？", OnYes, OnNo);
    }

    void OnYes()
    {
        // The balance check and the deduction are done on the local record, which ChangePlayerInfo
        // then sends whole.
        if (PlayerManager.Instance.playerData.diamond >= unLockPrice)
        {
            PlayerManager.Instance.playerData.diamond -= unLockPrice;
            ToolFunc.UpdateZhenCangData(curPlayerZhenCangUIData.id, curGirlId, true);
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
                // Clearing isLock on the stored entry and rerunning Init redraws the tile with the
                // play icon and no overlay.
                curPlayerZhenCangUIData.isLock = false;
                Init(curPlayerZhenCangUIData, curGirlId);
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
            }
        }
    }
}
