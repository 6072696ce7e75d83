/*
 * Drives the panel that offers three video-based mini-games, each with its own video folder,
 * stamina cost and coin reward. Init slides the background in, rebuilds the per-game data arrays
 * and reads each game's cost and reward from GameInfoManager. A start request first checks that
 * every video the game needs exists under persistentDataPath and offers a download if not.
 * Otherwise it spends stamina, reports the change through Messager and opens the video panel once
 * the server answers. Downloads run as three separate chains: the click handler builds a DownFile
 * list and starts the first file, each completion callback marks its file done, and Update starts
 * the next one. When stamina is short, a popup offers a full refill whose diamond price grows with
 * a count kept in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Panel_Game : MonoBehaviour
{
    /// <summary>
    /// Set in Init and cleared only when a hide tween completes, so it stays true during the
    /// slide-out.
    /// </summary>
    public bool isOpen = false;

    /// <summary>
    /// Slides between StartPosition (hidden) and EndPosition (shown).
    /// </summary>
    public GameObject Image_Bg;
    public Transform StartPosition;
    public Transform EndPosition;

    /// <summary>
    /// 需要下载的文件列表
    /// </summary>
    public List<DownFile> downFileList_JDSTBu = new List<DownFile>();

    /// <summary>
    /// 下载剪刀石头布
    /// </summary>
    public int downIndex_JDSTBu = 0;
    /// <summary>
    /// Number of files in the finger chain, while downIndex_JDSTBu is the file being fetched. It
    /// stays 0 until a download is started, which keeps Update from touching the empty list.
    /// </summary>
    public int downMaxIndex_JDSTBu = 0;
    /// <summary>
    /// 需要下载的文件列表
    /// </summary>
    public List<DownFile> downFileList_Coin = new List<DownFile>();
    /// <summary>
    /// 下载硬币
    /// </summary>
    public int downIndex_Coin = 0;
    public int downMaxIndex_Coin = 0;
    /// <summary>
    /// 需要下载的文件列表
    /// </summary>
    public List<DownFile> downFileList_Dice = new List<DownFile>();
    /// <summary>
    /// 下载骰子
    /// </summary>
    public int downIndex_Dice = 0;
    public int downMaxIndex_Dice = 0;

    public Button btn_j;
    public Button btn_c;
    public Button btn_d;

    public Image Image_j;
    public Image Image_c;
    public Image Image_d;

    public Text text_j;
    public Text text_c;
    public Text text_d;

    public Text text_jingli;
    public Text text_jingliBg;

    /// <summary>
    /// Per-game entries that InitDownLoadData filters by name; they supply the video names each
    /// game needs.
    /// </summary>
    private NewGameData[] newGameData_JDSTBu;
    private NewGameData[] newGameData_Coin;
    private NewGameData[] newGameData_Dice;

    public Image Image_Jili;
    public Text text_needStamina_J;
    public Text text_needStamina_Coin;
    public Text text_needStamina_Dice;
    /// <summary>
    /// Defaults, replaced in Init by any GameInfoManager entry with a matching name.
    /// </summary>
    int staminaJ = 20;
    int staminaC = 10;
    int staminaD = 30;

    public Text textReward_J;
    public Text textReward_Coin;
    public Text textReward_Dice;
    /// <summary>
    /// Coin rewards shown on the panel; like the costs, these are defaults that Init may replace.
    /// </summary>
    int moneyRewardJ = 180;
    int moneyRewardC = 50;
    int moneyRewardD = 600;

    /// <summary>
    /// Shows the stamina just spent and is animated by ToolFunc.FlyTo before a game opens; Init
    /// hides it each time.
    /// </summary>
    public Text text_fly;

    /// <summary>
    /// FX_Jili_Parent is moved along the stamina bar, and FX_Jili is switched on and off around its
    /// particle play.
    /// </summary>
    public GameObject FX_Jili_Parent;
    public GameObject FX_Jili;
    // Use this for initialization
    public void Init()
    {
        isOpen = true;
        Debug.Log("显示游戏界面");
        // Snapping to StartPosition first makes every open replay the full slide, whatever
        // position an earlier show or hide left.
        Image_Bg.transform.position = StartPosition.position;
        var tweener = Image_Bg.transform.DOMove(EndPosition.transform.position, Config.GameInitTime);
        // SetUpdate(true) runs the tween on unscaled time, so it still moves when Time.timeScale
        // is zero.
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        tweener.OnStepComplete(() =>
        {

        });

        // Rebuilt on every open, so the name lists and existence checks follow the current
        // ToolFunc game data.
        InitDownLoadData();
        // A download chain still under way keeps its place.
        if (downIndex_JDSTBu >= downMaxIndex_JDSTBu - 1)
            downIndex_JDSTBu = 0;
        if (downIndex_Coin >= downMaxIndex_Coin - 1)
            downIndex_Coin= 0;
        if (downIndex_Dice >= downMaxIndex_Dice - 1)
            downIndex_Dice = 0;

        StaminaUIUpdate();

        // Fields keep their defaults (20/10/30 stamina, 180/50/600 coins) unless an entry's name
        // matches one of the three game names. A later matching entry overwrites an earlier one.
        var allGame = GameInfoManager.GameData;
        if (allGame != null && allGame.Length > 0)
        {
            for (int i = 0; i < allGame.Length; i++)
            {
                if (allGame[i].name == "猜拳")
                {
                    staminaJ = allGame[i].stamina;
                    moneyRewardJ = allGame[i].money;
                }
                if (allGame[i].name == "猜硬币")
                {
                    staminaC = allGame[i].stamina;
                    moneyRewardC = allGame[i].money;
                }
                if (allGame[i].name == "猜骰子")
                {
                    staminaD = allGame[i].stamina;
                    moneyRewardD = allGame[i].money;
                }
            }
        }

        // Costs are shown negated; a cost of 20 becomes "-20".
        text_needStamina_J.text = "-" + staminaJ;
        text_needStamina_Coin.text = "-" + staminaC;
        text_needStamina_Dice.text = "-" + staminaD;

        textReward_J.text = " 奖励金币：" + moneyRewardJ;
        textReward_Coin.text = " 奖励金币：" + moneyRewardC;
        textReward_Dice.text = " 奖励金币：" + moneyRewardD;

        text_fly.gameObject.SetActive(false);
    }

    /// <summary>
    /// Copies the player's stamina into both text fields and the bar. The bar treats 100 as full,
    /// so stamina 45 gives a fill of 0.45.
    /// </summary>
    public void StaminaUIUpdate()
    {
        text_jingli.text = PlayerManager.Instance.playerData.stamina.ToString();
        text_jingliBg.text = PlayerManager.Instance.playerData.stamina.ToString();
        Image_Jili.fillAmount = (float)PlayerManager.Instance.playerData.stamina / 100.0f;
    }

    /// <summary>
    /// Same refresh plus the particle effect. The start handlers call it before subtracting the
    /// cost, so the effect sits at the level stamina had before the game was paid for.
    /// </summary>
    public void StaminaUIUpdateWithFX()
    {
        text_jingli.text = PlayerManager.Instance.playerData.stamina.ToString();
        text_jingliBg.text = PlayerManager.Instance.playerData.stamina.ToString();
        Image_Jili.fillAmount = (float)PlayerManager.Instance.playerData.stamina / 100.0f;
        SetFxPosition(Image_Jili);
    }

    /// <summary>
    /// Moves the effect parent to the fill edge, measured from the bar's centre: x = width × (fill
    /// − 0.5). A 400-wide bar at fill 0.45 gives −20, fill 0 gives −200 and fill 1 gives +200. The
    /// parameter shadows the field of the same name.
    /// </summary>
    void SetFxPosition(Image Image_Jili)
    {
        float fillAmount = Image_Jili.fillAmount;
        float x = Image_Jili.GetComponent<RectTransform>().sizeDelta.x;
        Vector3 pos = new Vector3(x * (fillAmount - 0.5f), 0, 0);
        Debug.Log(pos.x);
        FX_Jili_Parent.transform.localPosition = pos;
        FX_Jili.SetActive(true);
        FX_Jili.GetComponentInChildren<ParticleSystem>().Play();

        // The effect is switched off again by CloseFX after the duration ToolFunc reports for the
        // particle system.
        float length = ToolFunc.ParticleSystemLength(FX_Jili.GetComponentInChildren<ParticleSystem>().transform);
        StartCoroutine(CloseFX(length));
    }

    /// <summary>
    /// Coroutine started by SetFxPosition; Unity stops it if this GameObject is deactivated first,
    /// and FX_Jili then stays active.
    /// </summary>
    IEnumerator CloseFX(float time)
    {
        yield return new WaitForSeconds(time);
        FX_Jili.SetActive(false);
    }

    /// <summary>
    /// Held in a field until the hide tween finishes, so a second Hide before then replaces the
    /// callback of the first.
    /// </summary>
    public delegate void OnHideComplete();
    public OnHideComplete onHideComplete;

    /// <summary>
    /// Slides the background from EndPosition back to StartPosition. When the tween completes it
    /// deactivates the panel, clears isOpen, asks the main menu to hide its backgrounds and finally
    /// runs the optional callback.
    /// </summary>
    public void Hide(OnHideComplete ohc = null)
    {
        onHideComplete = ohc;
        Debug.Log("隐藏游戏界面");
        Image_Bg.transform.position = EndPosition.position;
        var tweener = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        tweener.OnStepComplete(() =>
        {
            this.gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();

            if (onHideComplete != null)
            {
                onHideComplete();
            }
        });
    }

    /// <summary>
    /// Same slide-out as Hide, plus a sound and with no callback; the stored onHideComplete is
    /// neither run nor cleared.
    /// </summary>
    public void HideAndClose()
    {
        Debug.Log("隐藏游戏界面");
        SoundManager.instance.PlayNewAUD(1, false);
        Image_Bg.transform.position = EndPosition.position;
        var tweener = Image_Bg.transform.DOMove(StartPosition.transform.position, Config.GameHideTime);
        tweener.SetUpdate(true);
        tweener.SetEase(Ease.OutCubic);
        tweener.OnStepComplete(() =>
        {
            this.gameObject.SetActive(false);
            isOpen = false;
            Main.instance.panel_newMainMenu.AllImageBgHide();
        });
    }

    /// <summary>
    /// Video presence is checked before stamina, so a player who lacks the videos is offered the
    /// download even when stamina is short.
    /// </summary>
    public void StartGame_One()
    {
        var allUrl = InitAllUrl_JDSTBu(newGameData_JDSTBu);

        var isExist = IsExistAllVideo(allUrl, "/game/finger");

        if (isExist)
        {

            // Stamina is subtracted and the update time stamped locally before ChangePlayerInfo
            // sends SelfInfo. Entering the game waits for OnCompleteChangeInfo_One.
            if (PlayerManager.Instance.playerData.stamina >= staminaJ)
            {
                StaminaUIUpdateWithFX();
                PlayerManager.Instance.playerData.stamina -= staminaJ;
                PlayerManager.Instance.playerData.playerUpdateTime = DateTimeUtils.instance.getCurrentDateTimeLong();

                Debug.Log("开始猜拳游戏");

                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnCompleteChangeInfo_One);
            }
            else
            {
                // The price multiplier is the stored purchase count plus one, clamped to 1..5. A
                // stored 2 gives 3 × TaskBuyStaminaUseDiamond, and a stored 7 gives 5 ×. Only
                // OnYes changes the stored count.
                var buyJingli = PlayerPrefs.GetInt("buyJingli") + 1;

                if (buyJingli <= 0)
                {
                    buyJingli = 1;
                }

                if (buyJingli >= 5)
                {
                    buyJingli = 5;
                }

                var needDia = Config.TaskBuyStaminaUseDiamond * buyJingli;
				PopUpManager.instance.ShowPopUp("精力不足", "是否花费" + needDia + "钻石补满精力",
                    OnYes, OnNo);
            }

        }
        else
        {
			// OnClickDownLoad_J runs only if the player confirms. The size in the text is fixed
			// and does not come from GetFileSizeByWeb.
			PopUpManager.instance.ShowPopUp("下载游戏视频", "建议在wifi环境下下载,文件大小约为25M",
                OnClickDownLoad_J, null);
        }
    }

    /// <summary>
    /// Enters the game only when the header code and the parsed data are both 0. A code of 0 with
    /// non-zero data ends silently, and a non-zero code shows header.desc as a warning.
    /// </summary>
    public void OnCompleteChangeInfo_One(Header header, string s)
    {
        if (header.code == 0)
        {
            var resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                // Server time from the header resets DateTimeUtils before the UI moves on.
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                text_fly.gameObject.SetActive(true);
                text_fly.text = "-" + staminaJ;

                StaminaUIUpdate();

                // EnterGameOne runs from the completion callback given to ToolFunc.FlyTo, so the
                // game opens only after the flying text finishes.
                ToolFunc.FlyTo(text_fly, () =>
               {
                   EnterGameOne();
               });
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Opens the video player for the JDSTBu game and hides the top bar; nothing in this class
    /// turns the top bar back on.
    /// </summary>
    void EnterGameOne()
    {
        Main.instance.ShowPanelGameVideoPlay(MiniGameType.JDSTBuGame);
        Main.instance.obj_topBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same flow as StartGame_One, using the coin folder, staminaC and OnCompleteChangeInfo_Second.
    /// </summary>
    public void StartGame_Second()
    {
        var allUrl = InitAllUrl_Coin(newGameData_Coin);

        var isExist = IsExistAllVideo(allUrl, "/game/coin");

        if (isExist)
        {
            if (PlayerManager.Instance.playerData.stamina >= staminaC)
            {
                StaminaUIUpdateWithFX();
                PlayerManager.Instance.playerData.stamina -= staminaC;
                Debug.Log("开始猜硬币游戏");
                PlayerManager.Instance.playerData.playerUpdateTime = DateTimeUtils.instance.getCurrentDateTimeLong();
                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnCompleteChangeInfo_Second);
            }
            else
            {
                var buyJingli = PlayerPrefs.GetInt("buyJingli") + 1;

                if (buyJingli <= 0)
                {
                    buyJingli = 1;
                }

                if (buyJingli >= 5)
                {
                    buyJingli = 5;
                }

                var needDia = Config.TaskBuyStaminaUseDiamond * buyJingli;
                PopUpManager.instance.ShowPopUp("精力不足", "是否花费" + needDia + "钻石补满精力",
                    OnYes, OnNo);
            }
        }
        else
        {
			PopUpManager.instance.ShowPopUp("下载游戏视频", "建议在wifi环境下下载,文件大小约为11M",
                OnClickDownLoad_C, null);
        }
    }

    /// <summary>
    /// Same acceptance rules as OnCompleteChangeInfo_One, with staminaC in the flying text and the
    /// coin game entered.
    /// </summary>
    public void OnCompleteChangeInfo_Second(Header header, string s)
    {
        if (header.code == 0)
        {
            var resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                text_fly.gameObject.SetActive(true);
                text_fly.text = "-" + staminaC;

                StaminaUIUpdate();

                ToolFunc.FlyTo(text_fly, () =>
                {
                    EnterGameSecond();
                });
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Opens the video player for the coin game and hides the top bar.
    /// </summary>
    void EnterGameSecond()
    {
        Main.instance.ShowPanelGameVideoPlay(MiniGameType.CoinGame);
        Main.instance.obj_topBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Same flow as StartGame_One, using the dice folder, staminaD and OnCompleteChangeInfo_Third.
    /// </summary>
    public void StartGame_Third()
    {

        var allUrl = InitAllUrl_Dice(newGameData_Dice);

        var isExist = IsExistAllVideo(allUrl, "/game/dice");

        if (isExist)
        {
            if (PlayerManager.Instance.playerData.stamina >= staminaD)
            {
                StaminaUIUpdateWithFX();
                PlayerManager.Instance.playerData.stamina -= staminaD;
                Debug.Log("开始猜骰子游戏");
                PlayerManager.Instance.playerData.playerUpdateTime = DateTimeUtils.instance.getCurrentDateTimeLong();
                Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnCompleteChangeInfo_Third);
            }
            else
            {
                var buyJingli = PlayerPrefs.GetInt("buyJingli") + 1;

                if (buyJingli <= 0)
                {
                    buyJingli = 1;
                }

                if (buyJingli >= 5)
                {
                    buyJingli = 5;
                }

                var needDia = Config.TaskBuyStaminaUseDiamond * buyJingli;
                PopUpManager.instance.ShowPopUp("精力不足", "是否花费" + needDia + "钻石补满精力", OnYes, OnNo);
            }
        }
        else
        {
            PopUpManager.instance.ShowPopUp("下载游戏视频", "建议在wifi环境下下载,文件大小约为10M",
                OnClickDownLoad_D, null);
        }
    }

    /// <summary>
    /// Same acceptance rules as OnCompleteChangeInfo_One, with staminaD in the flying text and the
    /// dice game entered.
    /// </summary>
    public void OnCompleteChangeInfo_Third(Header header, string s)
    {
        if (header.code == 0)
        {
            var resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                text_fly.gameObject.SetActive(true);
                text_fly.text = "-" + staminaD;

                StaminaUIUpdate();

                ToolFunc.FlyTo(text_fly, () =>
                {
                    EnterGameThird();
                });
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }

    /// <summary>
    /// Opens the video player for the dice game and hides the top bar.
    /// </summary>
    void EnterGameThird()
    {
        Main.instance.ShowPanelGameVideoPlay(MiniGameType.DiceGame);
        Main.instance.obj_topBar.gameObject.SetActive(false);
    }

    /// <summary>
    /// Charges for a full refill. The check uses the stored count plus one, capped at 5, which
    /// matches the popup price for non-negative counts: a stored 4 costs 5 × price, and a stored 9
    /// also costs 5 ×.
    /// </summary>
    public void OnYes()
    {
        var stamina = PlayerPrefs.GetInt("buyJingli") + 1;
        if (PlayerManager.Instance.playerData.diamond >= Config.TaskBuyStaminaUseDiamond * System.Math.Min(stamina, 5))
        {
            // The incremented count is saved before the cap is applied, so the stored value keeps
            // growing past 5 while the price stays at 5 ×.
            PlayerPrefs.SetInt("buyJingli",stamina);
            if (stamina >= 5)
            {
                stamina = 5;
            }

            PlayerManager.Instance.playerData.diamond -= Config.TaskBuyStaminaUseDiamond *stamina;
            // Stamina is set to exactly 100, the value the bar treats as full. The change is sent
            // to the server with no completion callback.
            PlayerManager.Instance.playerData.stamina = 100;

            StaminaUIUpdate();

            // Each purchase also lowers staminaBuyCount by one.
            PlayerManager.Instance.playerData.staminaBuyCount--;

			Messager.Instance.ChangePlayerInfo (PlayerManager.Instance.SelfInfo, null);
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.TIPS_NOT_ENOUGH_DIAMOND);
        }
    }

    /// <summary>
    /// Declining the refill popup does nothing.
    /// </summary>
    public void OnNo()
    {

    }

    /// <summary>
    /// Sorts the ToolFunc game entries into three arrays by name, dropping entries with any other
    /// name. A null or empty result leaves all three arrays empty rather than null.
    /// </summary>
    void InitDownLoadData()
    {

        var allGame = ToolFunc.InitGameData();

        List<NewGameData> newGameData_JDSTBu_Tmp = new List<NewGameData>();
        List<NewGameData> newGameData_Coin_Tmp = new List<NewGameData>();
        List<NewGameData> newGameData_Dice_Tmp = new List<NewGameData>();

        if (allGame != null && allGame.Length > 0)
        {
            for (int i = 0; i < allGame.Length; i++)
            {
                if (allGame[i].name == "猜拳")
                {
                    newGameData_JDSTBu_Tmp.Add(allGame[i]);
                }
                if (allGame[i].name == "猜硬币")
                {
                    newGameData_Coin_Tmp.Add(allGame[i]);
                }
                if (allGame[i].name == "猜骰子")
                {
                    newGameData_Dice_Tmp.Add(allGame[i]);
                }
            }
        }

        newGameData_JDSTBu = newGameData_JDSTBu_Tmp.ToArray();
        newGameData_Coin = newGameData_Coin_Tmp.ToArray();
        newGameData_Dice = newGameData_Dice_Tmp.ToArray();
    }

    /// <summary>
    /// Progress callback handed to DownManager. It ignores its values, so the bars move only when a
    /// whole file finishes.
    /// </summary>
    void OnDown(string _s, float _f)
    {

    }

    /// <summary>
    /// Completion callback for the file at downIndex_JDSTBu. Progress is the finished file's index
    /// over the last index, so with 28 files the first reports 0% and file 27 reports 100%.
    /// </summary>
    void OnDownOneComplete_J()
    {
        Debug.Log("文件：" + downFileList_JDSTBu[downIndex_JDSTBu].downFileName + "已下载完毕" + (float)downIndex_JDSTBu / ((float)downMaxIndex_JDSTBu - 1));

        // A list of one file is whole once that file is down.
        float progress = downMaxIndex_JDSTBu > 1 ? (float)downIndex_JDSTBu / ((float)downMaxIndex_JDSTBu - 1) : 1;
        Image_j.fillAmount = progress;
        text_j.text = progress.ToString("0%");

        // Setting isDown is what lets Update advance to the next file on a later frame.
        downFileList_JDSTBu[downIndex_JDSTBu].isDown = true;

        // Only the last index restores the play button, hides the progress bar and sends a
        // completion event through CommnSdk.
        if (downIndex_JDSTBu == downMaxIndex_JDSTBu - 1)
        {
            Debug.Log("剪刀石头布全部下载完毕");
            CommnSdk.instance.OnTDEvent("剪刀石头布全部下载完毕", null);
            btn_j.gameObject.SetActive(true);
            Image_j.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Coin counterpart of OnDownOneComplete_J: same progress formula, done flag and final button
    /// swap.
    /// </summary>
    void OnDownOneComplete_Coin()
    {
        Debug.Log("文件：" + downFileList_Coin[downIndex_Coin].downFileName + "已下载完毕");


        // A list of one file is whole once that file is down.
        float progress = downMaxIndex_Coin > 1 ? (float)downIndex_Coin / ((float)downMaxIndex_Coin - 1) : 1;
        Image_c.fillAmount = progress;
        text_c.text = progress.ToString("0%");

        downFileList_Coin[downIndex_Coin].isDown = true;

        if (downIndex_Coin == downMaxIndex_Coin - 1)
        {
            Debug.Log("硬币视频全部下载完毕");
            CommnSdk.instance.OnTDEvent("硬币视频全部下载完毕", null);

            btn_c.gameObject.SetActive(true);
            Image_c.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Dice counterpart of OnDownOneComplete_J: same progress formula, done flag and final button
    /// swap.
    /// </summary>
    void OnDownOneComplete_Dice()
    {
        Debug.Log("文件：" + downFileList_Dice[downIndex_Dice].downFileName + "已下载完毕");


        // A list of one file is whole once that file is down.
        float progress = downMaxIndex_Dice > 1 ? (float)downIndex_Dice / ((float)downMaxIndex_Dice - 1) : 1;
        Image_d.fillAmount = progress;
        text_d.text = progress.ToString("0%");

        downFileList_Dice[downIndex_Dice].isDown = true;

        if (downIndex_Dice == downMaxIndex_Dice - 1)
        {
            Debug.Log("骰子视频全部下载完毕");
            CommnSdk.instance.OnTDEvent("骰子视频全部下载完毕", null);
            btn_d.gameObject.SetActive(true);
            Image_d.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Builds the JDSTBu game's video names: "start" first, then nine names for each entry whose
    /// type is 0, 1 or 2. Other types add nothing, and repeated names are not removed. Three
    /// entries of types 0, 1 and 2 give 1 + 27 = 28 names. The list order is also the download
    /// order.
    /// </summary>
    public List<string> InitAllUrl_JDSTBu(NewGameData[] ngdList)
    {
        var tmp = new List<string>();

        tmp.Add("start");
      
        if (ngdList != null && ngdList.Length > 0)
        {
            for (int j = 0; j < ngdList.Length; j++)
            {
                if (ngdList[j].type == 0)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                    tmp.Add(ngdList[j].draw);
                    tmp.Add(ngdList[j].draw2);
                    tmp.Add(ngdList[j].draw3);
                }

                if (ngdList[j].type == 1)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                    tmp.Add(ngdList[j].draw);
                    tmp.Add(ngdList[j].draw2);
                    tmp.Add(ngdList[j].draw3);
                }

                if (ngdList[j].type == 2)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                    tmp.Add(ngdList[j].draw);
                    tmp.Add(ngdList[j].draw2);
                    tmp.Add(ngdList[j].draw3);
                }

            }
        }

        return tmp;
    }

    /// <summary>
    /// Four fixed names, then six for each entry of type 0 or 1; two such entries give 4 + 12 = 16
    /// names.
    /// </summary>
    public List<string> InitAllUrl_Coin(NewGameData[] ngdList)
    {
        var tmp = new List<string>();

        tmp.Add("start");
        tmp.Add("rotate");
        tmp.Add("fan");
        tmp.Add("zheng");
        if (ngdList != null && ngdList.Length > 0)
        {
            for (int j = 0; j < ngdList.Length; j++)
            {
                if (ngdList[j].type == 0)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }
                if (ngdList[j].type == 1)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }
            }
        }

        return tmp;
    }

    /// <summary>
    /// Seven fixed names, then six for each entry with a type from 1 to 6; type 0 entries add
    /// nothing. Six such entries give 7 + 36 = 43 names.
    /// </summary>
    public List<string> InitAllUrl_Dice(NewGameData[] ngdList)
    {
        var tmp = new List<string>();

        tmp.Add("start");

        tmp.Add("point1");
        tmp.Add("point2");
        tmp.Add("point3");
        tmp.Add("point4");
        tmp.Add("point5");
        tmp.Add("point6");

        if (ngdList != null && ngdList.Length > 0)
        {
            for (int j = 0; j < ngdList.Length; j++)
            {
                if (ngdList[j].type == 1)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }

                if (ngdList[j].type == 2)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }

                if (ngdList[j].type == 3)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }

                if (ngdList[j].type == 4)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }

                if (ngdList[j].type == 5)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }

                if (ngdList[j].type == 6)
                {
                    tmp.Add(ngdList[j].win);
                    tmp.Add(ngdList[j].win2);
                    tmp.Add(ngdList[j].win3);
                    tmp.Add(ngdList[j].lose);
                    tmp.Add(ngdList[j].lose2);
                    tmp.Add(ngdList[j].lose3);
                }
            }
        }

        return tmp;
    }

    /// <summary>
    /// Advances each chain by at most one file per frame. When the current file is marked done and
    /// is not the last, the index moves on and the next download starts. Before any download,
    /// downMaxIndex is 0, so the test fails and the still-empty lists are never indexed.
    /// </summary>
    void Update()
    {
        //如果还没下载完毕
        if (downIndex_JDSTBu < downMaxIndex_JDSTBu - 1)
        {
            //进行下载
            if (downFileList_JDSTBu[downIndex_JDSTBu].isDown)
            {
                downIndex_JDSTBu++;
                DownManager.instance.InitDown(downFileList_JDSTBu[downIndex_JDSTBu].downUrl, downFileList_JDSTBu[downIndex_JDSTBu].downFolder,
                    downFileList_JDSTBu[downIndex_JDSTBu].downFileName, OnDown, OnDownOneComplete_J, false);
            }
        }

        //如果还没下载完毕
        if (downIndex_Coin < downMaxIndex_Coin - 1)
        {
            //进行下载
            if (downFileList_Coin[downIndex_Coin].isDown)
            {
                downIndex_Coin++;
                DownManager.instance.InitDown(downFileList_Coin[downIndex_Coin].downUrl, downFileList_Coin[downIndex_Coin].downFolder,
                    downFileList_Coin[downIndex_Coin].downFileName, OnDown, OnDownOneComplete_Coin, false);
            }
        }

        //如果还没下载完毕
        if (downIndex_Dice < downMaxIndex_Dice - 1)
        {
            //进行下载
            if (downFileList_Dice[downIndex_Dice].isDown)
            {
                downIndex_Dice++;
                DownManager.instance.InitDown(downFileList_Dice[downIndex_Dice].downUrl, downFileList_Dice[downIndex_Dice].downFolder,
                    downFileList_Dice[downIndex_Dice].downFileName, OnDown, OnDownOneComplete_Dice, true);
            }
        }
    }

    /// <summary>
    /// Wraps each name in a DownFile that uses Config.downLoadURL and the given folder, adds ".mp4"
    /// and starts as not done. downIndex records the file's position in the list.
    /// </summary>
    List<DownFile> InitDownFileList(List<string> fileName,string folder)
    {
        var tmp = new List<DownFile>();

        if (fileName != null && fileName.Count > 0)
        {
            for (int i = 0; i < fileName.Count; i++)
            {
                DownFile df = new DownFile();
                df.downIndex = i;
                df.downUrl = Config.downLoadURL;
                df.downFolder = folder;
                df.downFileName = fileName[i] + ".mp4";
                df.isDown = false;

                tmp.Add(df);
            }
        }

        return tmp;
    }

    /// <summary>
    /// 判断视频是否都已经存在
    /// </summary>
    /// <param name="fileName">文件名不需要后缀</param>
    bool IsExistAllVideo(List<string> fileName,string _folder)
    {
        // Each path is persistentDataPath + folder + "/" + name + ".mp4". The first missing file
        // returns false, and a null or empty list counts as all present.
        var videoURL = string.Empty;

        if (fileName != null && fileName.Count > 0)
        {
            for (int i = 0; i < fileName.Count; i++)
            {
                videoURL = Application.persistentDataPath + _folder + "/" + fileName[i] + ".mp4";

                if (!System.IO.File.Exists(videoURL))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Uses the same path rule as IsExistAllVideo but collects every missing name, without its
    /// extension; GetFileSizeByWeb counts these.
    /// </summary>
    public List<string> UnExistVideoList(List<string> fileName, string _folder)
    {
        var tmp = new List<string>();

        var videoURL = string.Empty;

        if (fileName != null && fileName.Count > 0)
        {
            for (int i = 0; i < fileName.Count; i++)
            {
                videoURL = Application.persistentDataPath + _folder + "/" + fileName[i] + ".mp4";

                if (!System.IO.File.Exists(videoURL))
                {
                    tmp.Add(fileName[i]);
                }
            }
        }

        return tmp;
    }

    /// <summary>
    /// Shows only this game's progress bar and returns the other two games to their buttons. It
    /// then builds the list and starts the file at downIndex_JDSTBu, which Init has reset to 0
    /// unless a chain is still running; Update and OnDownOneComplete_J carry on from there.
    /// </summary>
    void OnClickDownLoad_J()
    {
        btn_j.gameObject.SetActive(false);
        Image_j.gameObject.SetActive(true);

        btn_c.gameObject.SetActive(true);
        Image_c.gameObject.SetActive(false);

        btn_d.gameObject.SetActive(true);
        Image_d.gameObject.SetActive(false);

        var allUrl = InitAllUrl_JDSTBu(newGameData_JDSTBu);
        // downMaxIndex must be set, because Update compares against it to decide whether the chain
        // continues.
        downMaxIndex_JDSTBu = allUrl.Count;
        downFileList_JDSTBu = InitDownFileList(allUrl, "/game/finger");
        DownManager.instance.InitDown(
            downFileList_JDSTBu[downIndex_JDSTBu].downUrl,
            downFileList_JDSTBu[downIndex_JDSTBu].downFolder,
            downFileList_JDSTBu[downIndex_JDSTBu].downFileName,
            OnDown, OnDownOneComplete_J, false);
    }

    /// <summary>
    /// Coin counterpart of OnClickDownLoad_J, writing into the coin folder and the coin chain
    /// fields.
    /// </summary>
    void OnClickDownLoad_C()
    {
        btn_c.gameObject.SetActive(false);
        Image_c.gameObject.SetActive(true);

        btn_j.gameObject.SetActive(true);
        Image_j.gameObject.SetActive(false);

        btn_d.gameObject.SetActive(true);
        Image_d.gameObject.SetActive(false);

        var allUrl = InitAllUrl_Coin(newGameData_Coin);
        downMaxIndex_Coin = allUrl.Count;
        downFileList_Coin = InitDownFileList(allUrl, "/game/coin");
        DownManager.instance.InitDown(
            downFileList_Coin[downIndex_Coin].downUrl,
            downFileList_Coin[downIndex_Coin].downFolder,
            downFileList_Coin[downIndex_Coin].downFileName,
            OnDown, OnDownOneComplete_Coin, false);
    }

    /// <summary>
    /// Dice counterpart of OnClickDownLoad_J, writing into the dice folder and the dice chain
    /// fields.
    /// </summary>
    void OnClickDownLoad_D()
    {
        btn_d.gameObject.SetActive(false);
        Image_d.gameObject.SetActive(true);

        btn_j.gameObject.SetActive(true);
        Image_j.gameObject.SetActive(false);

        btn_c.gameObject.SetActive(true);
        Image_c.gameObject.SetActive(false);

        var allUrl = InitAllUrl_Dice(newGameData_Dice);
        downMaxIndex_Dice = allUrl.Count;
        downFileList_Dice = InitDownFileList(allUrl, "/game/dice");
        DownManager.instance.InitDown(
            downFileList_Dice[downIndex_Dice].downUrl,
            downFileList_Dice[downIndex_Dice].downFolder,
            downFileList_Dice[downIndex_Dice].downFileName,
            OnDown, OnDownOneComplete_Dice, false);
    }

    /// <summary>
    /// Estimated download size: the number of missing files times that game's per-file size in
    /// Config. 0 is the JDSTBu game, 1 coin and 2 dice; any other value gives 0. Five missing
    /// JDSTBu videos give 5 × GameVideoSize_finger.
    /// </summary>
    public float GetFileSizeByWeb(int gameType)
    {
        float size = 0;
        switch (gameType)
        {
            case 0:
                var a_allUrl = InitAllUrl_JDSTBu(newGameData_JDSTBu);
                var a_c = UnExistVideoList(a_allUrl, "/game/finger");

                size = a_c.Count * Config.GameVideoSize_finger;

                break;
            case 1:
                var b_allUrl = InitAllUrl_Coin(newGameData_Coin);
                var b_c = UnExistVideoList(b_allUrl, "/game/coin");

                size = b_c.Count * Config.GameVideoSize_coin;

                break;
            case 2:
                var c_allUrl = InitAllUrl_Dice(newGameData_Dice);
                var c_c = UnExistVideoList(c_allUrl, "/game/dice");

                size = c_c.Count * Config.GameVideoSize_dice;

                break;
            default:
                break;
        }

        return size;
    }

    public GameObject tips_jingli;
    /// <summary>
    /// Shows the stamina tip and hides it two seconds later. Invoke finds hideJingLi by its name
    /// string, so renaming that method stops the tip from hiding.
    /// </summary>
    public void OnClick_jingli()
    {
        Debug.Log("onclick_jingli");
        tips_jingli.SetActive(true);
        Invoke("hideJingLi", 2f);
    }

    private void hideJingLi()
    {
        tips_jingli.SetActive(false);
    }
}
