/*
 * Acts as the game's central scene controller and owns every panel reference. Awake publishes the
 * static instance, hides every panel, initializes the singleton managers and reports loading
 * percentages to a Java class; Start queues background downloads of story videos and plays the
 * title movie. Downloads form a chain, one file at a time: downPreVideo builds the queue and
 * starts the first file, OnDownOneComplete marks it done, and Update starts the next. Tutorial
 * steps follow gameMainProgress: SetGameMainProgress saves a value, OnSaveGameProgress adopts it
 * on success, and LogicGameMainProgress opens the matching step. Stamina regained over time, the
 * red points for SMS, clothes and story videos, and panel switching also live here.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class Main : MonoBehaviour
{
    /// <summary>
    /// Delays in seconds used by the coroutines below: half a second before a warning is shown, two
    /// seconds after it before the next step.
    /// </summary>
    private const float WAIT_TIME_0 = .5f;
    private const float WAIT_TIME_1 = 2;
    /// <summary>
    /// GAMETYPE_TEST_MOVE makes ShowPanelMainMenu hide the top bar and makes JudgeMainMenuVideo
    /// show the story button without checking the video queue.
    /// </summary>
    public enum GameType
    {
        GAMETYPE_NONE,
        GAMETYPE_TEST_MOVE
    }
    /// <summary>
    /// Assigned in Awake, so if several Main objects wake, the last one wins. ShowPanelMainMenu and
    /// JudgeMainMenuVideo read testGameType through this reference rather than through this.
    /// </summary>
    public static Main instance;

    public int testStage;
    public string testAccount;
    public GameType testGameType;
    static public double MOVIETIME = 5.0;

    [Space(10)]
    public GameObject panel_Bg;
    public Panel_Bg panel_MainMenuBg;
    public Panel_Login panel_login;
    public Panel_NewMainMenu panel_newMainMenu;
    public Panel_NewSms panel_newSms;
    public Panel_MovieList panel_movieList;
    public Panel_Movie panel_movie;
    public Panel_ZhenCangList panel_zhenCangList;

    public Panel_NewTask panel_newTask;
    public Panel_TaskGame_CleanRoom panel_TaskGame_CleanRoom;
    public Panel_TaskGame_CutVegetable panel_TaskGame_CutVegetable;
    public Panel_TaskGame_LearnPerformance panel_TaskGame_LearnPerformance;
    public Panel_TaskGame_PackClothes panel_TaskGame_PackClothes;
    public Panel_TaskGame_Reading panel_TaskGame_Reading;
    public Panel_TaskGame_Flower panel_TaskGame_Flower;

    public Panel_Game panel_Game;
    public Panel_GameVideoPlay panel_GameVideoPlay;
    public Panel_Shop panel_shop;
    public Panel_NewBag panel_newBag;
    public Panel_Choose panel_Choose;
    public Panel_Cos panel_Cos;
    public Panel_Introduce panel_introduce;

    public Obj_TopBar obj_topBar;
    public Panel_ShowPhoto panel_showPhoto;
    public Panel_ChooseText panel_chooseText;

    private bool firstStart = true;
    /// <summary>
    /// Last tutorial step confirmed by the server, or set locally by the tutorial click handlers.
    /// Values used in this class are 0, 5, 10, 15, 20, 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 129
    /// and 10000. When a save fails, playerData.gameProgress is rolled back to this value.
    /// </summary>
    public int gameMainProgress;
    public int gameSubProgress;

    public bool isNewSms0;//tab0是否有新短信
    public bool isNewSms1;//tab1是否有新短信
    public bool isNewSms2;//tab2是否有新短信

    private int process;
    private TDGAAccount account;

    /// <summary>
    /// Every panel is switched off first, so only what Start and later calls turn on is visible.
    /// The managers are then initialized in a fixed order, and setProcess is called after each
    /// group with 20, 40, 60, 80 and finally 90.
    /// </summary>
    void Awake()
    {
        instance = this;
        firstStart = true;
        panel_Bg.gameObject.SetActive(false);
        panel_login.gameObject.SetActive(false);
        panel_MainMenuBg.gameObject.SetActive(false);
        panel_newMainMenu.gameObject.SetActive(false);
        panel_newSms.gameObject.SetActive(false);
        panel_movieList.gameObject.SetActive(false);
        panel_movie.gameObject.SetActive(false);
        panel_zhenCangList.gameObject.SetActive(false);

        panel_newTask.gameObject.SetActive(false);
        panel_TaskGame_CleanRoom.gameObject.SetActive(false);
        panel_TaskGame_CutVegetable.gameObject.SetActive(false);
        panel_TaskGame_LearnPerformance.gameObject.SetActive(false);
        panel_TaskGame_Flower.gameObject.SetActive(false);
        panel_TaskGame_Reading.gameObject.SetActive(false);
        panel_TaskGame_PackClothes.gameObject.SetActive(false);

        panel_Game.gameObject.SetActive(false);
        panel_GameVideoPlay.gameObject.SetActive(false);
        panel_shop.gameObject.SetActive(false);
        panel_newBag.gameObject.SetActive(false);
        panel_Choose.gameObject.SetActive(false);
        panel_Cos.gameObject.SetActive(false);

        panel_introduce.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_showPhoto.gameObject.SetActive(false);

        panel_chooseText.gameObject.SetActive(false);

        ChangeHeadManager.instance.InitData();//换头像
        setProcess(20);
        PopUpManager.instance.InitData();//弹窗
        PackageManager.instance.InitData();//背包
        setProcess(40);
        EffectManager.instance.InitData();
        WarningManager.instance.InitData();
        setProcess(60);
        LoadingManager.instance.InitData();
        setProcess(80);
        SoundManager.instance.DoSomeThings();

        // Stops the device screen from dimming or locking while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        setProcess(90);
    }

    // Use this for initialization
    void Start()
    {
        // Runs after every Awake has finished, so the managers initialized there are ready. The
        // final loading value of 100 is sent before the title movie starts and the splash is
        // hidden.
        Debug.Log("Main Start");
        CommnSdk.instance.initTalkData();
        // Story videos 0, 53 and 90 are queued only when progress is not already 10000; the 10000
        // branch of LogicGameMainProgress queues touch videos instead.
        if (gameMainProgress != 10000)
        {
            downPreVideo(new int[] { 0, 53, 90 }, false);
        }
        // The title movie's info is built by hand with id -1 instead of being looked up in the
        // story video table.
        NewStoryVideoInfo titleVideo = new NewStoryVideoInfo();
        titleVideo.id = -1;
        titleVideo.url = "TitleVideo";
        titleVideo.stage = "Stage0";
        titleVideo.name = "0start";
        setProcess(100);
        ShowPanelMovie(titleVideo, Panel_Movie.MOVIE_TYPE_0);
        CommnSdk.instance.hideSplash();
    }
    /// <summary>
    /// Passes the percentage to the static Java method setProcess through AndroidJavaClass; the
    /// using block disposes the Java class reference after the call.
    /// </summary>
    public void setProcess(int process)
    {
        using (AndroidJavaClass javaOBJECT = new AndroidJavaClass("com.raldabex.love.AndroidAPI"))
        {
            javaOBJECT.CallStatic("setProcess", process);
        }
    }
    /// <summary>
    /// Index into downFileList of the file now downloading. downMaxIndex holds the queue length, so
    /// the last valid index is downMaxIndex - 1.
    /// </summary>
    private int downIndex;
    private int downMaxIndex;
    /// <summary>
    /// Rebuilt from scratch on every downPreVideo call, which replaces any earlier queue.
    /// </summary>
    public List<DownFile> downFileList;
    /// <summary>
    /// Update advances the queue only while this is true. OnDownOneComplete clears it when the last
    /// file finishes.
    /// </summary>
    private bool canDown;
    /// <summary>
    /// Seconds since the Unix epoch when the current queue was built. It is used only to log how
    /// long the whole queue took.
    /// </summary>
    private long downBeginTime;
    //预先下载后面剧情的视频
    //indexInt 带下载的视频索引位置
    //isTouch 是否是零碎视频
    public bool downFirst = false;
    /// <summary>
    /// isTouch chooses which table each index is looked up in: the touch-video table or the
    /// story-video table. Example: ({0, 53, 90}, false) creates three entries with downIndex 0, 1
    /// and 2. Each entry gets folder "/url/stage" and file "name.mp4" from the found story video.
    /// Only entry 0 is started here; Update starts the rest one by one. The first InitDown call
    /// passes true as its last argument, and Update's calls pass false.
    /// </summary>
    public void downPreVideo(int[] indexInt, bool isTouch)
    {
        // Whole seconds since the Unix epoch in UTC. The same expression produces every timestamp
        // in this class.
        TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
        downBeginTime = Convert.ToInt64(ts.TotalSeconds);

        downFileList = new List<DownFile>();
        canDown = true;
        downIndex = 0;
        downMaxIndex = indexInt.Length;
        for (int i = 0; i < indexInt.Length; i++)
        {
            DownFile ufu = new DownFile();
            ufu.downIndex = i;
            ufu.downUrl = Config.downLoadURL;
            if (isTouch)
            {
                NewTouchVideoData ntvd = ToolFunc.searchTouchVideoIndex(indexInt[i]);
                ufu.downFolder = "/" + ntvd.url + "/" + ntvd.stage;
                ufu.downFileName = ntvd.videoName + ".mp4";
            }
            else
            {
                NewStoryVideoInfo nsvi = ToolFunc.searchStoryVideoIndex(indexInt[i]);
                ufu.downFolder = "/" + nsvi.url + "/" + nsvi.stage;
                ufu.downFileName = nsvi.name + ".mp4";
            }
            ufu.isDown = false;
            downFileList.Add(ufu);
        }
        // An empty array starts nothing. canDown stays true, but Update's test downIndex <
        // downMaxIndex - 1 becomes 0 < -1, which is false, so the chain never moves.
        if (downFileList.Count > 0)
        {
            DownManager.instance.InitDown(
                downFileList[downIndex].downUrl,
                downFileList[downIndex].downFolder,
                downFileList[downIndex].downFileName,
                new DownManager.OnDown(OnDown),
                new DownManager.OnDownComplete(OnDownOneComplete), true);
        }
    }

    /// <summary>
    /// Progress callback required by DownManager.InitDown; both arguments are ignored.
    /// </summary>
    private void OnDown(string _s, float _f)
    {
    }

    /// <summary>
    /// Marks the current entry done, and Update sees the flag on a later frame and starts the next
    /// file. The logged fraction is downIndex / (downMaxIndex - 1). Example: with three files,
    /// finishing index 1 logs 0.5, shown as "50%".
    /// </summary>
    private void OnDownOneComplete()
    {
        Debug.Log("文件：" + downFileList[downIndex].downFileName + "已下载完毕" + (downIndex * 1f / (downMaxIndex - 1)));
        Debug.Log("下载：" + (downIndex * 1f / (downMaxIndex - 1)).ToString("0%"));

        downFileList[downIndex].isDown = true;

        // Finishing the last index stops the chain, logs the elapsed seconds since downBeginTime
        // and raises downFirst.
        if (downIndex == (downMaxIndex - 1))
        {
            canDown = false;
            //查看总用时
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long currTime = Convert.ToInt64(ts.TotalSeconds);
            long timeDX = currTime - downBeginTime;
            Debug.Log("下载完成需要：" + timeDX + "秒");

            downFirst = true;
        }
    }

    #region 体力相关
    /// <summary>
    /// One hour in seconds. Together with baseCount, stamina is regained at 10 points per hour of
    /// elapsed time.
    /// </summary>
    private float baseTime = 60 * 60;
    private float baseCount = 10;

    /// <summary>
    /// A positive argument is a count of elapsed seconds, which Timer supplies. Zero or less means
    /// the gap since the quit time that OnApplicationQuit saved under "currentTime". Hours are
    /// rounded to tenths and multiplied by 10. Example: 5400 s gives 1.5 h and then 15 points. 4000
    /// s gives 1.111 h, which rounds to "1.1" and gives 11 points. Both tili and stamina get the
    /// same count, capped at 100. The UI is refreshed, the player info is saved, and Timer is then
    /// restarted.
    /// </summary>
    public void addLoginAutoTiLi(float second)
    {
        float timeDeff;

        if (second > 0)
        {
            timeDeff = second;
        }
        else
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long currTime = Convert.ToInt64(ts.TotalSeconds);

            // GetString returns an empty string when nothing was saved. In that case
            // playerLastTime stays equal to currTime, the gap is 0 and nothing is granted.
            String cTime = PlayerPrefs.GetString("currentTime");
            long playerLastTime = currTime;
            if (cTime != null && cTime.Length > 0)
            {
                playerLastTime = Convert.ToInt64(cTime);
            }
            // A gap of zero, or a negative one from a clock set back, skips the grant entirely,
            // but Timer is still restarted below.
            timeDeff = currTime - playerLastTime;
        }

        if (timeDeff > 0)
        {
            Debug.Log("游戏的时间差：" + timeDeff);
            float timeRaw = timeDeff / baseTime;
            // The round trip through "f1" rounds to tenths of an hour, which is 6-minute steps.
            // Example: 0.16 h becomes "0.2" and gives 2 points, and 0.04 h becomes "0.0" and gives
            // nothing.
            float timeDispose = float.Parse(timeRaw.ToString("f1"));
            Debug.Log("原始时间值：" + timeRaw);
            Debug.Log("处理时间值：" + timeDispose);
            int count = (int)(timeDispose * baseCount);
            Debug.Log("可以得到多少：" + count);

            PlayerManager.Instance.playerData.tili = PlayerManager.Instance.playerData.tili + count;
            PlayerManager.Instance.playerData.stamina = PlayerManager.Instance.playerData.stamina + count;

            // Only the upper bound of 100 is enforced here.
            if (PlayerManager.Instance.playerData.tili >= 100)
            {
                PlayerManager.Instance.playerData.tili = 100;
            }
            if (PlayerManager.Instance.playerData.stamina >= 100)
            {
                PlayerManager.Instance.playerData.stamina = 100;
            }
            panel_newTask.InitTiLiUI();
            panel_Game.StaminaUIUpdate();

            // Saved with a null callback, so a failed save is not reported to the player from
            // here.
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, null);
        }

        // The first Timer tick comes one second after this call and then every second after that;
        // a running Timer is cancelled first, so there is only ever one.
        CancelInvoke("Timer");
        InvokeRepeating("Timer", 1f, 1f);
    }

    /// <summary>
    /// The quit time is stored only for a logged-in player. addLoginAutoTiLi(0) reads it later to
    /// grant stamina for the time away.
    /// </summary>
    private void OnApplicationQuit()
    {
        if (panel_login.isLogined)
        {
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long currTime = Convert.ToInt64(ts.TotalSeconds);
            PlayerPrefs.SetString("currentTime", currTime + "");
        }

        Debug.Log("-----------------------------OnApplicationQuit--------------------------------");
    }

    /// <summary>
    /// Epoch seconds recorded when the app last lost focus while logged in.
    /// </summary>
    private long backTime;
    /// <summary>
    /// On regaining focus, the seconds spent away are added to the second counter so that Timer
    /// counts them. Example: 600 s away makes second 600. The next tick makes it 601, which is
    /// 0.167 h and at least 0.1. addLoginAutoTiLi(601) then rounds to "0.2" and grants 2 points.
    /// Nothing happens when the player is not logged in.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (panel_login.isLogined)
        {
            if (focus)
            {
                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                long currTime = Convert.ToInt64(ts.TotalSeconds);
                int timeDeff = (int)(currTime - backTime);
                second = second + timeDeff;
            }
            else
            {
                TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
                backTime = Convert.ToInt64(ts.TotalSeconds);
            }

        }
        Debug.Log("---------------------------OnApplicationFocus-----------------------");
    }

    float time;
    /// <summary>
    /// Seconds counted toward the next stamina grant. Timer adds 1 per tick, OnApplicationFocus
    /// adds the time spent away, and it is reset to 0 after each grant.
    /// </summary>
    int second;
    /// <summary>
    /// Called every second by the InvokeRepeating set up in addLoginAutoTiLi. The threshold 0.1 h
    /// is 360 s, which grants 1 point. When both values are already at 100, second keeps growing.
    /// The next grant then pays out all of it at once, for example 7200 s gives 20 points.
    /// </summary>
    public void Timer()
    {
        second = second + 1;
        float timeRaw = second / baseTime;

        if (timeRaw >= 0.1)
        {
            if (PlayerManager.Instance.playerData.tili < 100 || PlayerManager.Instance.playerData.stamina < 100)
            {
                Debug.Log("second: " + second);
                Debug.Log("需要开始加体力了");
                addLoginAutoTiLi(second);
                // Reset after the grant, so counting restarts from zero. The call above has
                // already cancelled and restarted the Timer invoke.
                second = 0;
            }
        }
    }

    #endregion

    /// <summary>
    /// Set true by ShowPanelMainMenu. The shop, bag, choose, cos and SMS panels set it false when
    /// they replace the menu.
    /// </summary>
    public bool isMainMenu;
    // Update is called once per frame
    void Update()
    {
        if (panel_login.isLogined && Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {

            }
        }

        // Advances at most one file per frame. When the current file is done and is not the last
        // one, the index moves on and the next download starts. Example: with three files,
        // downPreVideo starts index 0, and Update later starts 1 and then 2. The last file is
        // never started from here; its completion clears canDown instead.
        if (canDown)
        {
            if (downIndex < downMaxIndex - 1)
            {
                if (downFileList[downIndex].isDown)
                {
                    downIndex++;
                    DownManager.instance.InitDown(
                    downFileList[downIndex].downUrl,
                    downFileList[downIndex].downFolder,
                    downFileList[downIndex].downFileName,
                    new DownManager.OnDown(OnDown),
                    new DownManager.OnDownComplete(OnDownOneComplete), false);
                }
            }
        }
    }
    /// <summary>
    /// Opens the tutorial entry point that matches gameMainProgress; the listed values are 0, 15,
    /// 25, 35, 45, 65, 70 and 10000. Any other value, including 129, only makes the
    /// hideTopAllChuan(false) call. Case 10000 opens the main menu and queues touch videos 62, 65,
    /// 68, 71, 2, 5, 8 and 11 for download.
    /// </summary>
    public void LogicGameMainProgress()
    {
        obj_topBar.hideTopAllChuan(false);
        switch (gameMainProgress)
        {
            case 0:
                ShowIntroduce0();
                return;
            case 15:
                ShowIntroduce3();
                return;
            case 25:
                ShowIntroduce5();
                return;
            case 35:
                ShowIntroduce7();
                return;
            case 45:
                ShowIntroduce9();
                return;
            case 65:
                ShowIntroduce13();
                return;
            case 70:
                ShowIntroduce14();
                return;
            case 129://拍照后的剧情结束
                break;
            case 10000:
                ShowPanelMainMenu();
                obj_topBar.hideTopAllChuan(true);
                downPreVideo(new int[] { 62, 65, 68, 71, 2, 5, 8, 11 }, true);
                return;
        }
    }
    /// <summary>
    /// gameMainProgress itself is not changed here. The new value goes only into playerData, and
    /// the blocker stays up until OnSaveGameProgress receives the reply and adopts or rolls back
    /// the value.
    /// </summary>
    public void SetGameMainProgress(int _progress)
    {
        panel_Bg.gameObject.SetActive(true);
        PlayerManager.Instance.playerData.gameProgress = _progress;
        Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnSaveGameProgress);
    }

    private void OnSaveGameProgress(Header header, string s)
    {
        // On a server success code with data 0, the server time is synced, the blocker is removed
        // and the step's screen is opened. Otherwise the blocker is removed and the step goes back
        // to the one the server holds.
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                panel_Bg.gameObject.SetActive(false);
                // The confirmed value is copied before LogicGameMainProgress runs, so the switch
                // sees the new step.
                gameMainProgress = PlayerManager.Instance.playerData.gameProgress;
                UpdateTopBar();
                LogicGameMainProgress();
            }
            else
            {
                panel_Bg.gameObject.SetActive(false);
                PlayerManager.Instance.playerData.gameProgress = gameMainProgress;
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
            panel_Bg.gameObject.SetActive(false);
            PlayerManager.Instance.playerData.gameProgress = gameMainProgress;
        }
    }
    #region 界面管理
    public void ShowPanelLogin()
    {
        panel_MainMenuBg.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        // The menu background and top bar are hidden before the login panel shows its content.
        panel_login.ShowLogin();
    }

    public void ShowSet()
    {

    }
    /// <summary>
    /// 新手教学
    /// 0:开始游戏
    /// 1:看电影
    /// 2:电影详细
    /// 3:观看电影
    /// 4:点击娇娇，得到hp，娇娇头像闪光
    /// 5:电影看完。推出电影列表
    /// 6:解锁照片 
    /// 7:照片详细
    /// 8:证物照片展示
    /// 9:点击手机开始购买电影
    /// 10:解锁购物
    /// 11:解锁电影
    /// 12:解锁商店
    /// 13:解锁背包 
    /// </summary>
    /// <param name="_index"></param>
    public void ShowIntroduce(int _index, Panel_Introduce.OnClick _onClick = null)
    {
        // The panel is activated before Init, which receives the step index and the callback that
        // runs when the overlay is clicked.
        Debug.Log("ShowIntroduce " + _index);
        panel_introduce.gameObject.SetActive(true);
        panel_introduce.Init(_index, _onClick);
    }
    /// <summary>
    /// Used as the last callback of each tutorial chain, so the final click simply hides the
    /// overlay.
    /// </summary>
    public void HieldIntroduce()
    {
        panel_introduce.gameObject.SetActive(false);
    }

    //---------- 新手教学 ---------
    //看电影
    public void ShowIntroduce0()
    {
        // Entry for progress 0, with the top bar hidden. Clicking shows step 1 and sets progress
        // 5; the next click shows step 2 and sets 10, and the one after closes the overlay.
        ShowPanelMainMenu();
        obj_topBar.gameObject.SetActive(false);
        ShowIntroduce(0, OnClick_ShowIntroduce0);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce0()
    {
        panel_newMainMenu.JudgeButton();
        ShowIntroduce(1, OnClick_ShowIntroduce1);
        // These tutorial handlers change only the local field. playerData.gameProgress and the
        // server keep the old value until SetGameMainProgress is called.
        gameMainProgress = 5;
        obj_topBar.ShowInMainMenu();
    }
    private void OnClick_ShowIntroduce1()
    {
        ShowIntroduce(2, HieldIntroduce);
        gameMainProgress = 10;
        panel_newMainMenu.JudgeButton();
    }
    public void ShowIntroduce3()
    {
        // Entry for progress 15: step 3, then step 4 with progress 20, then the overlay closes.
        ShowPanelMainMenu();
        ShowIntroduce(3, OnClick_ShowIntroduce3);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce3()
    {
        ShowIntroduce(4, HieldIntroduce);
        gameMainProgress = 20;
        panel_newMainMenu.JudgeButton();
    }
    public void ShowIntroduce5()
    {
        // Entry for progress 25: step 5, then the click handler below, then step 6 with progress
        // 30.
        ShowPanelMainMenu();
        ShowIntroduce(5, OnClick_ShowIntroduce5);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce5()
    {
        //示意
        Debug.Log("OnClick_ShowIntroduce5!!!");
        // The current girl and clothes are set in player data before the idle and main video data
        // are reloaded, so the menu videos follow the new choice. They are not saved to the server
        // here.
        PlayerManager.Instance.playerData.curGirlId = 1;
        PlayerManager.Instance.playerData.curClothesId = 5102;
        panel_newMainMenu.mainMenuMovieCtrl.InitIdleVideoData();
        panel_newMainMenu.mainMenuMovieCtrl.InitVideoData();

        ShowIntroduce(6, HieldIntroduce);
        gameMainProgress = 30;
    }
    /// <summary>
    /// 解锁照片与证物
    /// </summary>
    public void ShowIntroduce7()
    {
        // Entry for progress 35: step 7, then step 8 with progress 40, then the overlay closes.
        ShowPanelMainMenu();
        ShowIntroduce(7, OnClick_ShowIntroduce7);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce7()
    {
        ShowIntroduce(8, HieldIntroduce);
        gameMainProgress = 40;
    }
    /// <summary>
    /// 解锁电话
    /// </summary>
    public void ShowIntroduce9()
    {
        // Entry for progress 45. Step 9 leads to step 10 with progress 50, then step 11 with 55,
        // then step 12 with 60, and then the overlay closes.
        ShowPanelMainMenu();
        ShowIntroduce(9, OnClick_ShowIntroduce9);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce9()
    {
        ShowIntroduce(10, OnClick_ShowIntroduce10);
        gameMainProgress = 50;
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce10()
    {
        ShowIntroduce(11, OnClick_ShowIntroduce11);
        gameMainProgress = 55;
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce11()
    {
        ShowIntroduce(12, HieldIntroduce);
        gameMainProgress = 60;
        panel_newMainMenu.JudgeButton();
    }
    /// <summary>
    /// 解锁商店
    /// </summary>
    public void ShowIntroduce13()
    {
        // Entry for progress 65. Step 13 leads to step 14 with progress 70, and that click
        // continues into the step-29 chain below.
        ShowPanelMainMenu();
        ShowIntroduce(13, OnClick_ShowIntroduce13);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce13()
    {
        ShowIntroduce(14, OnClick_ShowIntroduce14);
        gameMainProgress = 70; ;
        panel_newMainMenu.JudgeButton();
    }
    /// <summary>
    /// 解锁拍拍界面
    /// </summary>
    public void ShowIntroduce14()
    {
        // Entry for progress 70. Overlay step 29 is shown twice: the first click shows it again
        // with progress 129, and the second click saves 10000.
        ShowPanelMainMenu();
        ShowIntroduce(29, OnClick_ShowIntroduce14);
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce14()
    {
        ShowIntroduce(29, OnClick_ShowIntroduce15);
        gameMainProgress = 129;
        panel_newMainMenu.JudgeButton();
    }
    private void OnClick_ShowIntroduce15()
    {
        // The only server save in the tutorial chain. A successful reply runs
        // LogicGameMainProgress with 10000, which opens the main menu and queues the touch-video
        // downloads.
        SetGameMainProgress(10000);
        panel_newMainMenu.JudgeButton();
    }

    #region 可忽略
    /// <summary>
    /// Each coroutine here waits WAIT_TIME_0, shows a warning text, waits WAIT_TIME_1, and then
    /// saves a progress value or opens an overlay step. They have to be run through StartCoroutine.
    /// </summary>
    private IEnumerator ShowVideo2()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_0);
        yield return new WaitForSeconds(WAIT_TIME_1);
        SetGameMainProgress(25);
    }

    private IEnumerator ShowVideo3()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_GOTOLOOKGIRL);
        yield return new WaitForSeconds(WAIT_TIME_1);
        SetGameMainProgress(60);
    }

    private IEnumerator ShowVideo4()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_4_1);
        yield return new WaitForSeconds(WAIT_TIME_1);
        SetGameMainProgress(75);
    }

    private IEnumerator ShowVideo5()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_GOTOLOOKGIRL);
        yield return new WaitForSeconds(WAIT_TIME_1);
        SetGameMainProgress(90);
    }

    /// <summary>
    /// 解锁任务界面
    /// </summary>
    private IEnumerator UnlockTask()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_1);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(2, null);
    }

    /// <summary>
    /// 解锁照片与证物
    /// </summary>
    private IEnumerator UnlockPhotoList()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_2);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(5, null);
    }

    /// <summary>
    /// 解锁电话
    /// </summary>
    private IEnumerator UnlockPhone()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_4);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(8, null);
    }

    /// <summary>
    /// 解锁短信
    /// </summary>
    private IEnumerator UnlockSms()
    {
        // Ends after the second wait without saving progress or opening an overlay.
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_5);
        yield return new WaitForSeconds(WAIT_TIME_1);
    }

    /// <summary>
    /// 解锁好友申请
    /// </summary>
    private IEnumerator UnlockFriend()
    {
        // Ends after the second wait without saving progress or opening an overlay.
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_6);
        yield return new WaitForSeconds(WAIT_TIME_1);
    }

    /// <summary>
    /// 解锁打工
    /// </summary>
    private IEnumerator UnlockJob()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_7);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(17, null);
    }

    /// <summary>
    /// 解锁电影列表
    /// </summary>
    private IEnumerator UnlockMovie()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_8);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(20, null);
    }

    /// <summary>
    /// 解锁商店
    /// </summary>
    private IEnumerator UnlockShop()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_9);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(27, null);
    }

    /// <summary>
    /// 解锁背包
    /// </summary>
    private IEnumerator UnlockBag()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_10);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(24, null);
    }

    /// <summary>
    /// 解锁签到
    /// </summary>
    private IEnumerator UnlockSign()
    {
        yield return new WaitForSeconds(WAIT_TIME_0);
        WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, StaticText.GAME_11);
        yield return new WaitForSeconds(WAIT_TIME_1);
        ShowIntroduce(22, null);
    }

    #endregion

    /// <summary>
    /// 显示主页
    /// </summary>
    public void ShowPanelMainMenu()
    {
        // The menu panel is activated and its video data prepared before the checks below run. The
        // checks then switch on red points and the story button from the current player
        // attributes. Test mode hides the top bar.
        isMainMenu = true;
        panel_login.gameObject.SetActive(false);
        panel_newMainMenu.gameObject.SetActive(true);        
        panel_newMainMenu.mainMenuMovieCtrl.InitVideoData();
        panel_newMainMenu.InitMenuData();//初始化主下内容，包括新视频，短信，新服装等

        if (Main.instance.testGameType == GameType.GAMETYPE_TEST_MOVE)
        {
            obj_topBar.gameObject.SetActive(false);
        }
        else
        {
            obj_topBar.ShowInMainMenu();
        }

        Debug.Log("判断换装！");
        JudgeClothesInMainMenu();//判断换装
        Debug.Log("判断新视频！");
        JudgeMainMenuVideo();//判断新的视频
        Debug.Log("判断短信！");
        JudgeMainSms();//判断短信消息
        Debug.Log("判断体力！");

        JudgeTili();//判断体力
    }
    private void JudgeMenuButton()
    {
    }
    /// <summary>
    /// Refills on the first menu visit of a new day. If the last update date is earlier than
    /// today's date, tili and stamina below 100 are raised to 100, and values above 100 are kept.
    /// playerUpdateTime is not changed here; JudgeSign changes it. If JudgeSign runs first on a new
    /// day, this refill is skipped until the next day.
    /// </summary>
    private void JudgeTili()
    {
        DateTime _lastUpdateTime = DateTimeUtils.ConvertLongDateTime(PlayerManager.Instance.playerData.playerUpdateTime);
        Debug.Log("_lastUpdateTime : " + _lastUpdateTime);
        if (_lastUpdateTime.Date < DateTimeUtils.instance.getCurrentDateTime().Date)
        {
            if (PlayerManager.Instance.playerData.tili < 100)
            {
                PlayerManager.Instance.playerData.tili = 100;
            }
            // Two separate saves are sent: the first before stamina is raised and the second
            // after. Each save has its own callback to refresh the matching UI.
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnChangeTili);//设置体力可以刷新
            if (PlayerManager.Instance.playerData.stamina < 100)
            {
                PlayerManager.Instance.playerData.stamina = 100;
            }
            Messager.Instance.ChangePlayerInfo(PlayerManager.Instance.SelfInfo, OnChangeStamina);
        }
    }
    /// <summary>
    /// On code 0 with data 0, the server time is synced and the stamina UI refreshed. Code 0 with
    /// any other data value does nothing, and a non-zero code shows header.desc as a warning.
    /// </summary>
    private void OnChangeStamina(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                panel_Game.StaminaUIUpdate();
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }
    /// <summary>
    /// Same reply handling as OnChangeStamina, but it refreshes the tili display on the task panel
    /// instead.
    /// </summary>
    private void OnChangeTili(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                panel_newTask.InitTiLiUI();
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }
    //判断短信
    private void JudgeMainSms()
    {
        //首先初始化最新短信状态，判断是否有短信
        isNewSms0 = false;
        isNewSms1 = false;
        isNewSms2 = false;

        // smsIsEnd is copied from the player's SMS records onto the table entries whose sms equals
        // smsStage. If several records match, the last one wins, and entries with no match keep
        // the value they already had.
        NewLevelData[] nld_TAB0 = GameInfoManager.LevelData0;
        NewLevelData[] nld_TAB1 = GameInfoManager.LevelData1;
        NewLevelData[] nld_TAB2 = GameInfoManager.LevelData2;

        List<PlayerSmsData> psdList0 = new List<PlayerSmsData>();
        List<PlayerSmsData> psdList1 = new List<PlayerSmsData>();
        List<PlayerSmsData> psdList2 = new List<PlayerSmsData>();
        psdList0 = PlayerManager.Instance.playerData.playerSmsList0;
        psdList1 = PlayerManager.Instance.playerData.playerSmsList1;
        psdList2 = PlayerManager.Instance.playerData.playerSmsList2;

        for (int i = 0; i < nld_TAB0.Length; i++)
        {
            for (int j = 0; j < psdList0.Count; j++)
            {
                if (nld_TAB0[i].sms == psdList0[j].smsStage)
                {
                    nld_TAB0[i].smsIsEnd = psdList0[j].smsIsEnd;
                }
            }
        }
        for (int i = 0; i < nld_TAB1.Length; i++)
        {
            for (int j = 0; j < psdList1.Count; j++)
            {
                if (nld_TAB1[i].sms == psdList1[j].smsStage)
                {
                    nld_TAB1[i].smsIsEnd = psdList1[j].smsIsEnd;
                }
            }
        }
        for (int i = 0; i < nld_TAB2.Length; i++)
        {
            for (int j = 0; j < psdList2.Count; j++)
            {
                if (nld_TAB2[i].sms == psdList2[j].smsStage)
                {
                    nld_TAB2[i].smsIsEnd = psdList2[j].smsIsEnd;
                }
            }
        }

        // A tab is flagged when some entry meets all three attribute thresholds, has its video
        // played, has an sms value other than "-1" and has smsIsEnd false. The loop breaks at the
        // first such entry. Example: charm 30 against a threshold of 20, with knowledge and
        // commerce also met, played video, sms not ended, flags the tab.
        int charmTemp = PlayerManager.Instance.playerData.charm;
        int knowledgeTemp = PlayerManager.Instance.playerData.knowledge;
        int commerceTemp = PlayerManager.Instance.playerData.commerce;

        //tab0属性符合的情况下，该短信未播放且已观看对应视频，即需要显示红点
        for (int i = 0; i < nld_TAB0.Length; i++)
        {
            if (charmTemp >= nld_TAB0[i].charm &&
                knowledgeTemp >= nld_TAB0[i].knowledge &&
                commerceTemp >= nld_TAB0[i].commerce)
            {
                if (nld_TAB0[i].videoIsPlayed && nld_TAB0[i].sms != "-1")
                {
                    if (!nld_TAB0[i].smsIsEnd)
                    {
                        Debug.Log("isNewSms0显示对应短信" + nld_TAB0[i].sms);
                        isNewSms0 = true;
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < nld_TAB1.Length; i++)
        {
            if (charmTemp >= nld_TAB1[i].charm &&
                knowledgeTemp >= nld_TAB1[i].knowledge &&
                commerceTemp >= nld_TAB1[i].commerce)
            {
                if (nld_TAB1[i].videoIsPlayed && nld_TAB1[i].sms != "-1")
                {
                    if (!nld_TAB1[i].smsIsEnd)
                    {
                        Debug.Log("isNewSms1显示对应短信" + nld_TAB1[i].sms);
                        isNewSms1 = true;
                        break;
                    }
                }
            }
        }
        for (int i = 0; i < nld_TAB2.Length; i++)
        {
            if (charmTemp >= nld_TAB2[i].charm &&
                knowledgeTemp >= nld_TAB2[i].knowledge &&
                commerceTemp >= nld_TAB2[i].commerce)
            {
                if (nld_TAB2[i].videoIsPlayed && nld_TAB2[i].sms != "-1")
                {
                    if (!nld_TAB2[i].smsIsEnd)
                    {
                        Debug.Log("isNewSms2显示对应短信" + nld_TAB2[i].sms);
                        isNewSms2 = true;
                        break;
                    }
                }
            }
        }

        // The menu red point turns on when any of the three tabs is flagged. The flags stay
        // public, and ShowPanelNewSms passes them to the SMS panel.
        if (isNewSms0 || isNewSms1 || isNewSms2)
        {
            Debug.Log("显示短信红点！！！");
            panel_newMainMenu.ShowSmsRedPoint(true);
        }
        else
        {
            Debug.Log("不显示红点");
            panel_newMainMenu.ShowSmsRedPoint(false);
        }
    }

    //视频逻辑
    public void JudgeMainMenuVideo()
    {
        //atid1 原始视频，符合是否播放过，还未加短信信息
        List<PlayerVideoItemData> atid1 = new List<PlayerVideoItemData>();
        // atid1 lists every table video as unplayed with State 0. Entries that match a playerVideo
        // record on girl and video name then take that record's isPlayed and State.
        NewLevelData[] nld_TAB0 = GameInfoManager.LevelData0;
        NewLevelData[] nld_TAB1 = GameInfoManager.LevelData1;
        NewLevelData[] nld_TAB2 = GameInfoManager.LevelData2;
        for (int i = 0; i < nld_TAB0.Length; i++)
        {
            PlayerVideoItemData pvid = new PlayerVideoItemData();
            pvid.girlID = nld_TAB0[i].girl;
            pvid.videoName = nld_TAB0[i].video;
            pvid.isPlayed = false;
            pvid.State = 0;
            atid1.Add(pvid);
        }
        for (int i = 0; i < nld_TAB1.Length; i++)
        {
            PlayerVideoItemData pvid = new PlayerVideoItemData();
            pvid.girlID = nld_TAB1[i].girl;
            pvid.videoName = nld_TAB1[i].video;
            pvid.isPlayed = false;
            pvid.State = 0;
            atid1.Add(pvid);
        }
        for (int i = 0; i < nld_TAB2.Length; i++)
        {
            PlayerVideoItemData pvid = new PlayerVideoItemData();
            pvid.girlID = nld_TAB2[i].girl;
            pvid.videoName = nld_TAB2[i].video;
            pvid.isPlayed = false;
            pvid.State = 0;
            atid1.Add(pvid);
        }

        List<PlayerSmsData> psdList0 = new List<PlayerSmsData>();
        List<PlayerSmsData> psdList1 = new List<PlayerSmsData>();
        List<PlayerSmsData> psdList2 = new List<PlayerSmsData>();
        psdList0 = PlayerManager.Instance.playerData.playerSmsList0;
        psdList1 = PlayerManager.Instance.playerData.playerSmsList1;
        psdList2 = PlayerManager.Instance.playerData.playerSmsList2;

        for (int i = 0; i < nld_TAB0.Length; i++)
        {
            for (int j = 0; j < psdList0.Count; j++)
            {
                if (nld_TAB0[i].sms == psdList0[j].smsStage)
                {
                    nld_TAB0[i].smsIsEnd = psdList0[j].smsIsEnd;
                }
            }
        }
        for (int i = 0; i < nld_TAB1.Length; i++)
        {
            for (int j = 0; j < psdList1.Count; j++)
            {
                if (nld_TAB1[i].sms == psdList1[j].smsStage)
                {
                    nld_TAB1[i].smsIsEnd = psdList1[j].smsIsEnd;
                }
            }
        }
        for (int i = 0; i < nld_TAB2.Length; i++)
        {
            for (int j = 0; j < psdList2.Count; j++)
            {
                if (nld_TAB2[i].sms == psdList2[j].smsStage)
                {
                    nld_TAB2[i].smsIsEnd = psdList2[j].smsIsEnd;
                }
            }
        }
        //atid2 服务端返回的已经播放过的视频
        List<PlayerVideoItemData> atid2 = new List<PlayerVideoItemData>();
        atid2 = PlayerManager.Instance.playerData.playerVideo;

        Debug.Log("pvid2 Count:" + atid2.Count);

        for (int i = 0; i < atid1.Count; i++)
        {
            for (int j = 0; j < atid2.Count; j++)
            {
                if (atid1[i].girlID == atid2[j].girlID && atid1[i].videoName == atid2[j].videoName)
                {
                    atid1[i].isPlayed = atid2[j].isPlayed;
                    atid1[i].State = atid2[j].State;
                }
            }
        }
        Debug.Log("整合完List<PlayerVoideoItemData>数据：pvid1");

        // The three tabs are joined in order 0, 1, 2. videoIsPlayed is then copied from matching
        // playerVideo records, and entries without a match keep their earlier value.
        List<NewLevelData> nld = new List<NewLevelData>();
        for (int i = 0; i < nld_TAB0.Length; i++)
            nld.Add(nld_TAB0[i]);
        for (int i = 0; i < nld_TAB1.Length; i++)
            nld.Add(nld_TAB1[i]);
        for (int i = 0; i < nld_TAB2.Length; i++)
            nld.Add(nld_TAB2[i]);

        for (int i = 0; i < nld.Count; i++)
        {
            for (int j = 0; j < atid2.Count; j++)
            {
                if (nld[i].girl == atid2[j].girlID && nld[i].video == atid2[j].videoName)
                {
                    nld[i].videoIsPlayed = atid2[j].isPlayed;
                }
            }
        }

        Debug.Log("整合完List<NewLevelData>数据：nld");

        PlayerVideoItemData pvid_result = null;//目标视频

        int charmTemp = PlayerManager.Instance.playerData.charm;
        int knowledgeTemp = PlayerManager.Instance.playerData.knowledge;
        int commerceTemp = PlayerManager.Instance.playerData.commerce;

        Debug.Log("charm : " + charmTemp + " knowledge : " + knowledgeTemp + " commerce : " + commerceTemp);
        // Video names are added to this list only when absent, so it holds no duplicates from this
        // pass. Nothing here removes a name.
        List<int> QueueVideoNames = PlayerManager.Instance.playerData.playerVideoNames;
        for (int i = 0; i < PlayerManager.Instance.playerData.playerVideo.Count; i++)
        {
            Debug.Log("playerVideo " + (i) + " " + PlayerManager.Instance.playerData.playerVideo[i].videoName);
        }
        // Each girl 0, 1 and 2 is walked in table order. The first entry whose previous SMS is not
        // finished still gets checked, but it stops that girl's later entries. Example: girl 0 has
        // entries A, B and C, and B's previous SMS is unfinished. A and B can be queued, but C is
        // skipped. Entries with any other girl value are ignored.
        bool girl0Stopped = false;
        bool girl1Stopped = false;
        bool girl2Stopped = false;
        for (int i = 0; i < nld.Count; i++)
        {
            Debug.Log("GetPreviousSmsByVideoNameIsEnd : " + i + " " + nld[i].girl + " " + nld[i].video + " " + ToolFunc.GetPreviousSmsIsEndByVideoNameInLevelData(nld[i].girl, nld[i].video));
            // 该视频未播放且满足播放条件
            // 第二个条件：上一个短信系统判断
            // 第一个条件：视频未播放过
            if (nld[i].girl == 0)
            {
                if (!girl0Stopped)
                {
                    if (!ToolFunc.GetPreviousSmsIsEndByVideoNameInLevelData(nld[i].girl, nld[i].video))
                    {
                        girl0Stopped = true;
                    }

                    if (charmTemp >= nld[i].charm &&
                     knowledgeTemp >= nld[i].knowledge &&
                     commerceTemp >= nld[i].commerce)
                    {
                        // Queued only when all three thresholds are met and the video is not
                        // marked played. pvid_result is overwritten each time, so it ends as the
                        // last entry that qualified.
                        if (!nld[i].videoIsPlayed)
                        {
                            pvid_result = new PlayerVideoItemData();
                            pvid_result.girlID = nld[i].girl;
                            pvid_result.videoName = nld[i].video;
                            pvid_result.isPlayed = false;
                            pvid_result.State = 0;
                            Debug.Log("满足：视频名" + pvid_result.videoName);
                            if (!QueueVideoNames.Contains(nld[i].video))
                            {
                                QueueVideoNames.Add(nld[i].video);
                            }
                        }
                    }
                }
            }
            else if (nld[i].girl == 1)
            {
                if (!girl1Stopped)
                {
                    if (!ToolFunc.GetPreviousSmsIsEndByVideoNameInLevelData(nld[i].girl, nld[i].video))
                    {
                        girl1Stopped = true;
                    }

                    if (charmTemp >= nld[i].charm &&
                     knowledgeTemp >= nld[i].knowledge &&
                     commerceTemp >= nld[i].commerce)
                    {
                        if (!nld[i].videoIsPlayed)
                        {
                            pvid_result = new PlayerVideoItemData();
                            pvid_result.girlID = nld[i].girl;
                            pvid_result.videoName = nld[i].video;
                            pvid_result.isPlayed = false;
                            pvid_result.State = 0;
                            Debug.Log("满足：视频名" + pvid_result.videoName);
                            if (!QueueVideoNames.Contains(nld[i].video))
                            {
                                QueueVideoNames.Add(nld[i].video);
                            }
                        }
                    }
                }
            }
            else if (nld[i].girl == 2)
            {
                if (!girl2Stopped)
                {
                    if (!ToolFunc.GetPreviousSmsIsEndByVideoNameInLevelData(nld[i].girl, nld[i].video))
                    {
                        girl2Stopped = true;
                    }

                    if (charmTemp >= nld[i].charm &&
                     knowledgeTemp >= nld[i].knowledge &&
                     commerceTemp >= nld[i].commerce)
                    {
                        if (!nld[i].videoIsPlayed)
                        {
                            pvid_result = new PlayerVideoItemData();
                            pvid_result.girlID = nld[i].girl;
                            pvid_result.videoName = nld[i].video;
                            pvid_result.isPlayed = false;
                            pvid_result.State = 0;
                            Debug.Log("满足：视频名" + pvid_result.videoName);
                            if (!QueueVideoNames.Contains(nld[i].video))
                            {
                                QueueVideoNames.Add(nld[i].video);
                            }
                        }
                    }
                }
            }
        }
        for (int i = 0; i < QueueVideoNames.Count; i++)
        {
            Debug.Log("??? QueueVideoNames[" + i + "]:" + QueueVideoNames[i]);
        }

        // Test mode shows the story button and returns before the queue check and before any click
        // listener is attached.
        if (Main.instance.testGameType == GameType.GAMETYPE_TEST_MOVE)
        {
            panel_newMainMenu.obj_btn[Panel_NewMainMenu.btn_juQing].SetActive(true);
            return;
        }
        panel_newMainMenu.obj_btn[Panel_NewMainMenu.btn_juQing].SetActive(false);
        obj_topBar.showQuan(true);
        // With a non-empty queue, the story button is shown and showQuan(false) is called. The
        // first Animator under the menu is rebound, and earlier listeners are removed so repeated
        // menu visits do not stack handlers. QueueVideoNames[0] is read when the button is
        // clicked, not when the listener is set up. With an empty queue, the button stays hidden
        // and showQuan(true) is called.
        if (QueueVideoNames != null && QueueVideoNames.Count > 0)
        {
            panel_newMainMenu.obj_btn[Panel_NewMainMenu.btn_juQing].SetActive(true);
            obj_topBar.showQuan(false);

            panel_newMainMenu.GetComponentInChildren<Animator>().Rebind();
            Debug.Log("VideoName:" + QueueVideoNames[0]);
            panel_newMainMenu.obj_btn[Panel_NewMainMenu.btn_juQing].GetComponent<Button>().onClick.RemoveAllListeners();
            panel_newMainMenu.obj_btn[Panel_NewMainMenu.btn_juQing].GetComponent<Button>().onClick.AddListener(() =>
            {
                curVideoName = QueueVideoNames[0];

                OnClickYes();
            });
        }
    }

    /// <summary>
    /// Same reply pattern as the other save callbacks, but success only syncs the server time.
    /// </summary>
    private void OnShowJuQingUI(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }
    /// <summary>
    /// Name of the story video, as an int, that the story button's listener sets just before
    /// OnClickYes runs.
    /// </summary>
    private int curVideoName = 0;//新视频
    /// <summary>
    /// When the lookup finds no video, nothing happens. Otherwise the video plays as MOVIE_TYPE_1
    /// and its girlId is passed to CommnSdk.setPlayerProcess.
    /// </summary>
    private void OnClickYes()//新视频播放
    {
        NewStoryVideoInfo nsvi = ToolFunc.searchStoryVideoName(curVideoName);
        if (nsvi != null)
        {
            Debug.Log("video OnClickYes " + curVideoName + " " + nsvi.name);
            ShowPanelMovie(nsvi, Panel_Movie.MOVIE_TYPE_1);
            CommnSdk.instance.setPlayerProcess(nsvi.girlId);
        }
    }    
    /// <summary>
    /// 判断服装
    /// </summary>
    public void JudgeClothesInMainMenu()
    {
        //首先初始化最新服装状态，判断是否有服装
        panel_newMainMenu.ShowClothesRedPoint(false);

        // The red point starts off and turns on for any clothes whose three thresholds are met but
        // whose isBuy is false. Once on, it stays on for the rest of the loop. Example: one
        // unbought item with all thresholds at 0 is enough to show it.
        int charmTemp = PlayerManager.Instance.playerData.charm;
        int knowledgeTemp = PlayerManager.Instance.playerData.knowledge;
        int commerceTemp = PlayerManager.Instance.playerData.commerce;

        //动态增加衣服数据列表
        NewClothesData[] ndd = ToolFunc.InitClothesData();

        //拿到购买过的衣服id，填充衣服信息，用于显示已购买
        List<PlayerClothesData> pcd_List = PlayerManager.Instance.playerData.playerClothesDataList;
        // isBuy is copied by matching indexId against each table id. A null or empty purchase list
        // leaves the table's own isBuy values untouched.
        if (pcd_List != null && pcd_List.Count > 0)
        {
            for (int i = 0; i < pcd_List.Count; i++)
            {
                for (int j = 0; j < ndd.Length; j++)
                {
                    if (ndd[j].id == pcd_List[i].indexId)
                    {
                        ndd[j].isBuy = pcd_List[i].isBuy;
                    }
                }
            }
        }

        for (int i = 0; i < ndd.Length; i++)
        {
            if (charmTemp >= ndd[i].charm &&
                knowledgeTemp >= ndd[i].knowledge &&
                commerceTemp >= ndd[i].commerce)
            {
                if (ndd[i].isBuy)
                {
                    //拿到过衣服
                    Debug.Log("购买过");
                }
                else
                {
                    Debug.Log("达到了属性值但没有购买过，显示红点,衣服ID：" + ndd[i].id + "女孩ID：" + ndd[i].girl);
                    panel_newMainMenu.ShowClothesRedPoint(true);
                }
            }
        }
    }

    /// <summary>
    /// On success, the server time is synced, the top bar refreshed and a popup built from
    /// SelfInfo.level is shown. Both popup buttons call OnYes.
    /// </summary>
    private void OnSaveLevelUpProgress(Header header, string s)
    {
        if (header.code == 0)
        {
            ChangePlayerInfoResp resp = JsonParser.ToObject<ChangePlayerInfoResp>(s);
            if (resp.data == 0)
            {
                DateTimeUtils.instance.initDefaultDateTime(header.time);
                UpdateTopBar();
                PopUpManager.instance.ShowPopUp("恭喜相遇" + PlayerManager.Instance.SelfInfo.level + "天", "快去看看邻居在干什么吧", OnYes, OnYes);
            }
        }
        else
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, header.desc);
        }
    }


    /// <summary>
    /// Passed as both popup callbacks; it does nothing itself.
    /// </summary>
    private void OnYes()
    {
    }
    /// <summary>
    /// 显示电影列表
    /// </summary>
    public void ShowPanelNewMovieList()
    {

    }

    /// <summary>
    /// 显示签到
    /// </summary>
    public void ShowPanelSign()
    {
    }


    /// <summary>
    /// 显示电话列表
    /// </summary>
    public void ShowPanelPhoneList()
    {
    }

    /// <summary>
    /// 显示电话
    /// </summary>
    public void ShowPanelPhone()
    {
    }

    /// <summary>
    /// 显示好友
    /// </summary>
    public void ShowPanelFriend()
    {
    }

    public void ShowPanelPhoneListening()
    {
    }

    public void ShowPanelPhoneCalling(int _phoneIndex, string _phoneStage)
    {
    }

    #region 电影
    /// <summary>
    /// 显示电影列表
    /// </summary>
    public void ShowPanelMovieList()
    {
        // Hides the top bar's info before showing the movie list and initializing it.
        obj_topBar.HideInfo();
        panel_movieList.gameObject.SetActive(true);
        panel_movieList.Init();
    }

    /// <summary>
    /// 显示电影内容
    /// </summary>
    /// <param name="_video"></param>
    /// <param name="_type"></param>
    public void ShowPanelMovie(NewStoryVideoInfo _video, int _type)
    {
        // Background music stops, and the menu background, top bar, main menu and blocker are all
        // hidden. The top bar is switched into panel mode and then deactivated. The movie panel is
        // activated before Init receives the video and play type.
        SoundManager.instance.StopBackground();
        panel_MainMenuBg.gameObject.SetActive(false);
        obj_topBar.HideInfo();
        obj_topBar.ShowInPanel(true);
        obj_topBar.gameObject.SetActive(false);
        panel_newMainMenu.gameObject.SetActive(false);
        panel_Bg.gameObject.SetActive(false);
        panel_movie.gameObject.SetActive(true);
        panel_movie.Init(_video, _type);
    }

    #endregion

    #region 证物

    /// <summary>
    /// 显示证物列表
    /// </summary>
    public void ShowPanelZhenCangList()
    {
        // Same order as ShowPanelMovieList: hide the top bar info, then activate the list and
        // initialize it.
        obj_topBar.HideInfo();
        panel_zhenCangList.gameObject.SetActive(true);
        panel_zhenCangList.Init();
    }


    #endregion

    #region 商店

    /// <summary>
    /// 显示商店
    /// </summary>
    public void ShowPanelShop(int _index)
    {
        // The shop, bag and choose panels share this order: background effect, hide the menu, put
        // the top bar in panel mode, clear isMainMenu, send the top bar's back button to the
        // panel's OnClick_Back, and then activate and initialize the panel.
        ShowChangeBg();
        panel_newMainMenu.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(true);
        isMainMenu = false;
        obj_topBar.setBackEvent(panel_shop.OnClick_Back);
        panel_shop.gameObject.SetActive(true);
        panel_shop.Init(_index);
    }

    #endregion

    #region 照片

    /// <summary>
    /// 显示照片列表
    /// </summary>
    public void ShowPanelPhotoList()
    {
    }

    /// <summary>
    /// 显示照片
    /// </summary>
    public void ShowPanelPhoto(int _index)
    {
    }

    #endregion

    #region 工作

    public void ShowPanelJob()
    {
    }

    #endregion

    /// <summary>
    /// 显示任务
    /// </summary>
    public void ShowPanelNewTask()
    {
        // GetInt returns -1 only while the key has never been written. The task tips therefore
        // show on the first visit only, because the key is set to 8 right after. The main menu is
        // shown first, and the task panel then opens over it.
        int showTasks = PlayerPrefs.GetInt("showTaskTips", -1);
        if (showTasks == -1)
        {
            obj_topBar.showTaskTips(true);
        }


        ShowPanelMainMenu();
        obj_topBar.HideInfo();
        panel_newTask.gameObject.SetActive(true);
        PlayerPrefs.SetInt("showTaskTips", 8);
        panel_newTask.Init();
    }

    /// <summary>
    /// 显示背包
    /// </summary>
    public void ShowPanelBag()
    {
        // Same sequence as ShowPanelShop, with the back button sent to the bag's OnClick_Back.
        ShowChangeBg();
        panel_newMainMenu.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(true);
        isMainMenu = false;

        obj_topBar.setBackEvent(panel_newBag.OnClick_Back);
        panel_newBag.gameObject.SetActive(true);
        panel_newBag.Init();
    }

    /// <summary>
    /// 显示照片大图
    /// </summary>
    public void ShowPanelShowPhoto(Sprite _img)
    {
        // Activates the photo viewer and then passes the sprite to Init; ShowPanelShowMaxPhoto
        // follows the same order with InitMaxPhoto.
        panel_showPhoto.gameObject.SetActive(true);
        panel_showPhoto.Init(_img);
    }

    /// <summary>
    /// 显示最大图片
    /// </summary>
    /// <param name="pzcud"></param>
    public void ShowPanelShowMaxPhoto(PlayerZhenCangUIData pzcud)
    {
        panel_showPhoto.gameObject.SetActive(true);
        panel_showPhoto.InitMaxPhoto(pzcud);
    }

    private void ShowChangeBg()
    {
        // Shared by the panels that cover the main menu: the menu background is activated and its
        // ChangeEffect0 run.
        panel_MainMenuBg.gameObject.SetActive(true);
        panel_MainMenuBg.ChangeEffect0();
    }

    public void ShowPanelChooseText(string[] _data, Pfb_ChooseText.OnClick _onClick = null, Panel_ChooseText.OnClose _onClose = null)
    {
        // Unlike most Show methods here, Init runs before the panel is activated.
        panel_chooseText.Init(_data, _onClick, _onClose);
        panel_chooseText.gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// On the first call of a new day, jobNum is refilled from the job table and playerUpdateTime
    /// is stamped with the current server time. Neither change is saved here. The returned
    /// red-point flag is true for signID -1, and on a new day, when isReceive is also reset to
    /// false. It is also true on the same day while the reward is unreceived, and false otherwise.
    /// </summary>
    public bool JudgeSign()
    {
        Debug.Log("playerUpdateTime : " + PlayerManager.Instance.playerData.playerUpdateTime);
        DateTime _lastUpdateTime = DateTimeUtils.ConvertLongDateTime(PlayerManager.Instance.playerData.playerUpdateTime);
        Debug.Log("_lastUpdateTime : " + _lastUpdateTime);
        if (_lastUpdateTime.Date < DateTimeUtils.instance.getCurrentDateTime().Date)
        {
            for (int i = 0; i < PlayerManager.Instance.playerData.playerTask.Count; i++)
            {
            }
            PlayerManager.Instance.playerData.playerJob.jobNum = ToolFunc.searchNewJob(PlayerManager.Instance.playerData.playerJob.jobIndex).num;
            PlayerManager.Instance.playerData.playerUpdateTime = DateTimeUtils.instance.getCurrentDateTimeLong();
        }

        bool showRedPoint = false;
        if (PlayerManager.Instance.playerData.playerSign.signID != -1)
        {
            DateTime lastSignTime = DateTimeUtils.ConvertLongDateTime(PlayerManager.Instance.playerData.playerSign.time);
            // Example: last sign yesterday means today's date is later, so isReceive is cleared
            // and the point shows. Signed today with isReceive true returns false.
            if (lastSignTime.Date < DateTimeUtils.instance.getCurrentDateTime().Date)
            {
                PlayerManager.Instance.playerData.playerSign.isReceive = false;
                showRedPoint = true;
            }
            else if (!PlayerManager.Instance.playerData.playerSign.isReceive)
            {
                showRedPoint = true;
            }
        }
        else
        {
            showRedPoint = true;
        }
        return showRedPoint;
    }

    public void UpdateTopBar()
    {
        obj_topBar.UpdateTopBar();
    }


    #region 动画页面
    /// <summary>
    /// 打工0 
    /// </summary>
    public void ShowPanelTaskGame_Worm(NewTaskInfo _taskInfo)
    {
        // Opens the CleanRoom panel. Unlike the other task-game openers below, it leaves
        // panel_newMainMenu active.
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_CleanRoom.gameObject.SetActive(true);
        panel_TaskGame_CleanRoom.Init(_taskInfo);
    }
    /// <summary>
    /// 打工1 
    /// </summary>
    public void ShowPanelTaskGame_CutVegetable(NewTaskInfo _taskInfo)
    {
        // The task panel and top bar are hidden, the game panel is activated and initialized with
        // the task, and the main menu is then hidden as well.
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_CutVegetable.gameObject.SetActive(true);
        panel_TaskGame_CutVegetable.Init(_taskInfo);
        panel_newMainMenu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打工2 
    /// </summary>
    public void ShowPanelTaskGame_LearnPerformance(NewTaskInfo _taskInfo)
    {
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_LearnPerformance.gameObject.SetActive(true);
        panel_TaskGame_LearnPerformance.Init(_taskInfo);
        panel_newMainMenu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打工3 
    /// </summary>
    public void ShowPanelTaskGame_PackClothes(NewTaskInfo _taskInfo)
    {
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_PackClothes.gameObject.SetActive(true);
        panel_TaskGame_PackClothes.Init(_taskInfo);
        panel_newMainMenu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打工4 
    /// </summary>
    public void ShowPanelTaskGame_Reading(NewTaskInfo _taskInfo)
    {
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_Reading.gameObject.SetActive(true);
        panel_TaskGame_Reading.Init(_taskInfo);
        panel_newMainMenu.gameObject.SetActive(false);
    }
    /// <summary>
    /// 打工5 
    /// </summary>
    public void ShowPanelTaskGame_Flower(NewTaskInfo _taskInfo)
    {
        ShowChangeBg();
        panel_newTask.gameObject.SetActive(false);
        obj_topBar.gameObject.SetActive(false);
        panel_TaskGame_Flower.gameObject.SetActive(true);
        panel_TaskGame_Flower.Init(_taskInfo);
        panel_newMainMenu.gameObject.SetActive(false);
    }
    #endregion

    /// <summary>
    /// 显示挑选界面
    /// </summary>
    public void ShowPanelChoose()
    {
        // Same sequence as ShowPanelShop, with the back button sent to the choose panel's
        // OnClick_Back.
        ShowChangeBg();
        panel_newMainMenu.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(true);
        isMainMenu = false;

        obj_topBar.setBackEvent(panel_Choose.OnClick_Back);
        panel_Choose.gameObject.SetActive(true);
        panel_Choose.Init();
    }

    /// <summary>
    /// 显示换装界面
    /// </summary>
    public void ShowPanelCos(ChooseType chooseType)
    {
        // Replaces the choose panel directly and skips ShowChangeBg, so the background stays as
        // ShowPanelChoose left it.
        panel_Choose.gameObject.SetActive(false);
        panel_newMainMenu.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(true);
        isMainMenu = false;

        obj_topBar.setBackEvent(panel_Cos.OnClick_Back);
        panel_Cos.gameObject.SetActive(true);
        panel_Cos.Init(chooseType);
    }

    public void ShowPanelGame()
    {
        // Hides the top bar's info before activating and initializing the game panel.
        obj_topBar.HideInfo();
        panel_Game.gameObject.SetActive(true);
        panel_Game.Init();
    }
    /// <summary>
    /// Set true when a mini-game video starts; other code reads and clears it through GetFirstPlay
    /// and SetFirstPlay.
    /// </summary>
    private bool isFirstPlay = false;
    public bool GetFirstPlay() { return isFirstPlay; }
    public void SetFirstPlay(bool value) { isFirstPlay = value; }
    public void ShowPanelGameVideoPlay(MiniGameType miniGameType)
    {
        // The flag is raised before StartGame, so the game panel sees it as true from the start.
        // The menu and game panels are hidden afterwards.
        panel_GameVideoPlay.gameObject.SetActive(true);
        isFirstPlay = true;
        panel_GameVideoPlay.StartGame(miniGameType);
        panel_newMainMenu.gameObject.SetActive(false);
        panel_Game.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(false);
    }

    public void ShowPanelNewSms()
    {
        // JudgeMainSms is run again just before the three tab flags are passed, so the SMS panel
        // gets current values and the menu's SMS red point is refreshed too.
        panel_newMainMenu.gameObject.SetActive(false);
        obj_topBar.ShowInPanel(true);
        isMainMenu = false;

        obj_topBar.setBackEvent(panel_newSms.OnClick_BackToMainMenu);
        panel_newSms.gameObject.SetActive(true);
        JudgeMainSms();
        panel_newSms.InitChooseGirl(isNewSms0, isNewSms1, isNewSms2);
    }

    private void OnDestroy()
    {
        // Called when this object is destroyed, which includes unloading the scene and quitting
        // the app; it calls TalkingDataGA.OnEnd.
        TalkingDataGA.OnEnd();
        Debug.Log("onDestroy");
    }
}
