/*
 * Shows a gift package popup. InitData looks up the gift by index, sets a download target for its
 * picture from the photo table, and picks a fixed sprite and frame size for gift ids 17, 18, 19,
 * 23 and 24. It then switches straight from the loading view to the package view. OnDown and
 * OnDownOneComplete take progress and completion from outside; the second loads the saved picture
 * from persistent storage and applies the same id rules again. Buying goes through
 * CommnSdk.StartPay, which is given this object's name and the method name buyGiftSuccess. That
 * method applies the gift by type and saves the player info. The reply then hides the panel and
 * plays a coin effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Pop_Package : MonoBehaviour
{
    public delegate void OnDownComplete();

    public GameObject panel_loading;
    public GameObject panel_package;
    public Text text_title;
    public Text text_loading;
    public Image img_loading;
    public Sprite img_jiajia;
    public Sprite img_namei;
    public Sprite img_sinuo;
    public Sprite img_Privilege;
    public Sprite img_Finish;
    public Sprite img_20;
    public Sprite img_6;
    public Image img_Price;
    public Image img_pakcage;
    public Button btn_buy;

    DownFile downFile;

    NewGiftInfo giftData;

    /// <summary>
    /// Set by InitData, so it points at the panel that was initialised last.
    /// </summary>
    public static Panel_Pop_Package instance;

    public OnDownComplete onDownComplete;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void InitData(int _packageIndex)
    {
        giftData = ToolFunc.searchNewGift(_packageIndex);
        instance = this;
        ShowDownPackage();
    }

    void ShowDownPackage()
    {
        panel_loading.SetActive(true);
        panel_package.SetActive(false);

        text_title.text = giftData.name;
        // Resets the loading view to 0% with an empty bar before any OnDown update arrives.
        text_loading.text = "" + 0 + "%";
        img_loading.fillAmount = 0;

        // The gift's icon field must hold a numeric photo id; int.Parse throws on anything else.
        NewPhotoInfo npi = ToolFunc.searchNewPhoto(int.Parse(giftData.icon));
        // The package picture's file, which OnDownOneComplete loads, where the photo table has the picture.
        if (npi != null)
        {
            downFile = new DownFile();
            downFile.downUrl = Config.downLoadURL;
            downFile.downFolder = "/" + npi.url;
            downFile.downFileName = npi.name + ".png";
        }

        Debug.Log("giftData.id : " + giftData.id);

        // Ids 17 to 19 use a 630x730 frame with a fixed character sprite. Ids 23 and 24 use
        // 600x650 and also choose the price image. Any other id keeps the current sprite and size.
        if (giftData.id == 17)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_jiajia;
        }
        else if (giftData.id == 18)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_namei;
        }
        else if (giftData.id == 19)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_sinuo;
        }
		else if(giftData.id == 23)
		{
			img_pakcage.rectTransform.sizeDelta = new Vector2(600, 650);
			img_Price.sprite = img_20;
			img_pakcage.overrideSprite = img_Privilege;
		}
		else if (giftData.id == 24)
		{
			img_pakcage.rectTransform.sizeDelta = new Vector2(600, 650);
			img_Price.sprite = img_6;
			img_pakcage.overrideSprite = img_Finish;
		}

		// The package view is shown at once, without waiting for the download.
		ShowPackage();
    }

    void ShowPackage()
    {
        panel_loading.SetActive(false);
        panel_package.SetActive(true);

		// The price image is visible only for ids 23 and 24, the two that set img_Price above.
		if (giftData.id == 23 || giftData.id == 24)
		{
			img_Price.gameObject.SetActive(true);
		}
		else
		{
			img_Price.gameObject.SetActive(false);
		}
    }

    public void OnDown(string _s, float _f)
    {
        // _s is shown as given. _f is the fill fraction, 0 for an empty bar and 1 for a full one.
        text_loading.text = _s;
        img_loading.fillAmount = _f;
    }

    public void OnDownOneComplete()
    {
        // Needs downFile from ShowDownPackage. The path is persistentDataPath + "/" + url + "/" +
        // name + ".png".
        string dataPath = Application.persistentDataPath + downFile.downFolder + "/" + downFile.downFileName;
        StartCoroutine(LoadPackageImage(dataPath));
    }

    IEnumerator LoadPackageImage(string _imgSavePath)
    {
        WWW www = new WWW("file://" + _imgSavePath);

        while (!www.isDone)
        {
            yield return 0;
        }

        // The texture is taken before Dispose.
        Texture2D newTexture = www.texture;
        www.Dispose();

        img_pakcage.gameObject.SetActive(true);
        // A pivot of Vector2.zero puts the sprite origin at the bottom left. For ids 17, 18, 19,
        // 23 and 24 this sprite is replaced right after by the fixed one.
        img_pakcage.overrideSprite = Sprite.Create(newTexture, new Rect(0, 0, newTexture.width, newTexture.height), Vector2.zero);

        Debug.Log("giftData.id : " + giftData.id);

        if (giftData.id == 17)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_jiajia;
        }
        else if (giftData.id == 18)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_namei;
        }
        else if (giftData.id == 19)
        {
            img_pakcage.rectTransform.sizeDelta = new Vector2(630, 730);
            img_pakcage.overrideSprite = img_sinuo;
        }
		else if(giftData.id == 23)
		{
			img_pakcage.rectTransform.sizeDelta = new Vector2(600, 650);
			img_Price.sprite = img_20;
            img_pakcage.overrideSprite = img_Privilege;
		}
		else if (giftData.id == 24)
		{
			img_pakcage.rectTransform.sizeDelta = new Vector2(600, 650);
			img_Price.sprite = img_6;
            img_pakcage.overrideSprite = img_Finish;
		}

        ShowPackage();
    }

    public void OnClick_Close()
    {
        // Sets the time scale back to 1 on close.
        Time.timeScale = 1f;
        gameObject.SetActive(false);
    }

    public void OnClick_Buy()
    {
        SoundManager.instance.PlayNewAUD(1,false);

        Debug.Log("OnClick_Buy " + giftData.type);
        string str = string.Empty;
        switch (giftData.type)
        {
            case 0:// 真常礼包 : 金币回合结束后加
                str = "zhenchang";
                break;
            case 1:// 特惠礼包 : 一次性
                str = "tehui";
                break;
            case 2:// 皮肤礼包 : 打开礼包替换皮肤
                str = "package";
                break;
        }
        // The SDK is told to call back buyGiftSuccess on this GameObject's name. The gift id is
        // passed as a string together with the name and newPrice.
        CommnSdk.instance.StartPay(gameObject.name, "buyGiftSuccess", giftData.id + string.Empty,giftData.name, giftData.newPrice);
    }

    public void buyGiftSuccess()
    {
        // Reports the purchase to the SDK before the gift is applied locally.
        CommnSdk.instance.BuySuccess();

        // Types 0, 1 and 2 each apply the gift through their own ToolFunc call. Any other type
        // applies nothing, but the player info is still saved.
        switch (giftData.type)
        {
            case 0:// 真常礼包 : 金币回合结束后加
                ToolFunc.BuySmsComplete(giftData);
                break;
            case 1:// 特惠礼包 : 一次性
                ToolFunc.BuyTehuiComplete(giftData);
                break;
            case 2:// 皮肤礼包 : 打开礼包替换皮肤
                ToolFunc.BuyPakcageComplete(giftData);
                break;
        }
        // Sends the updated player info; OnBuyPackageComplete handles the reply.
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnBuyPackageComplete);
		CommnSdk.instance.OnTDEvent (CommnSdk.EVENT_HOME_TEQUAN, null);
    }

    void OnBuyPackageComplete(Header header, string s)
    {
        // Success needs both header code 0 and response data 0. On any other result the panel
        // stays open and no effect or tip is shown.
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                // Syncs the local date and time with the server time in the header.
                DateTimeUtils.instance.initDefaultDateTime(header.time);

                gameObject.SetActive(false);
                // Plays the coin effect from the buy button to the top bar's money effect, using
                // giftData.addCoin as the amount.
                EffectManager.instance.ShowCoinMove(btn_buy.GetComponent<RectTransform>(), Main.instance.obj_topBar.obj_moneyEffect.GetComponent<RectTransform>(), giftData.addCoin);

                if (giftData.type == 0)
                {
                    
                }
                else if (giftData.type == 2)
                {
                    
                }

                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_BUY_OK);
            }
        }
    }

    public void OnYes()
    {
        Debug.Log("click bg");
    }
}
