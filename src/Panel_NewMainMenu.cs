/*
 * Drives the main menu screen. JudgeButton reveals feature buttons according to story progress.
 * The bottom-bar handlers switch between four list panels plus the message panel, and the touch
 * handlers play reaction videos. Two flags, isBottomBtnTime and isTime, are set by the handlers
 * and cleared by Update after 0.6 s and 5 s, so repeated taps inside those windows are ignored. In
 * the test-movie game type, InitMenuData snapshots each story slot's next unplayed video, Update
 * counts down to its unlock time and marks it playable, and the three Click methods start it;
 * InitMenuData must run first there, since only it allocates girlVideoData.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Panel_NewMainMenu : MonoBehaviour
{
    private const int TimeSpace = 2;
    public bool isTutorial;
    public MainMenuMovieCtrl mainMenuMovieCtrl;
    public Image image_ClothesRedPoint;
    public Image image_SmsRedPoint;
    /// <summary>
    /// Highlight images behind the bottom bar. ShowImageBg keeps at most one visible: 0 for the
    /// movie list, 1 for task, 2 for game, 3 for the ZhenCang list and 4 for messages, as the
    /// handlers use them.
    /// </summary>
    public Image[] image_bg;
    public bool isNewMovie0;
    public bool isNewMovie1;
    public bool isNewMovie2;
    public GameObject obj_touch;
    public GameObject obj_btnTop;
    public GameObject obj_btnDown;
    /// <summary>
    /// Feature buttons indexed by the btn_* constants below, so the array needs at least nine
    /// entries (indices 0 through 8).
    /// </summary>
    public GameObject[] obj_btn;
    public Button button_Privilege;
    /// <summary>
    /// These indices into obj_btn are static and writable, so changing one affects JudgeButton on
    /// every instance.
    /// </summary>
    public static  int btn_cos = 1;
    public static  int btn_bag = 2;
    public static  int btn_juQing = 3;
    public static  int btn_movieList = 4;
    public static  int btn_task = 5;
    public static  int btn_game = 6;
    public static  int btn_shop=0;
    public static int btn_zhenCang = 7;
    public static int btn_sms = 8;
    //新版福利状态图
    public Button[] btn_testGirlVideo;
    /// <summary>
    /// textGirlVideoTime, obj_time, btn_testGirlVideo and imgBarTop are parallel per-slot arrays
    /// indexed like girlVideoData. InitMenuData walks obj_time.Length and Update walks
    /// girlVideoData.Length, so each array must be at least that long.
    /// </summary>
    public Text[] textGirlVideoTime;
    public GameObject[] obj_time;
    //新版福利进度条
    public Image[] imgBarTop;
    /// <summary>
    /// Per slot: the first unplayed entry found by InitMenuData, its position in the player's list,
    /// and whether Update has seen its unlock time pass.
    /// </summary>
    private TestPlayerStoryVideoData[] girlVideoData;
	private int[] girlVideoIndex;
    private bool[] girlVideoCanPlay;
    private NewStoryVideoInfo video;
    /// <summary>
    /// tempTime with isTime throttles the touch handlers for 5 s; bottomBtnTempTime with
    /// isBottomBtnTime throttles the bottom-bar handlers for 0.6 s.
    /// </summary>
    private float tempTime;
    private bool isTime;
    private float bottomBtnTempTime;
    private bool isBottomBtnTime;
    /// <summary>
    /// Hides every feature button, then re-enables them by gameMainProgress using strict
    /// greater-than thresholds. Buttons accumulate as progress rises, except JuQing, which shows
    /// only from 6 through 64 for whole numbers. At 35, the top bar, JuQing, the bottom bar with
    /// the movie list, cos and task show. At 65 JuQing is gone, everything up to ZhenCang shows,
    /// and sms still waits for progress above 65. The top bar is only ever turned on here.
    /// </summary>
    public void JudgeButton()
    {
        Debug.Log("JudgeButton" + Main.instance.gameMainProgress);
        obj_btnDown.gameObject.SetActive(false);
        for (int i = 0; i < obj_btn.Length; i++)
        {
            obj_btn[i].gameObject.SetActive(false);
        }
        if (Main.instance.gameMainProgress > 0)
        {
            Main.instance.obj_topBar.gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 5 && Main.instance.gameMainProgress < 65)
        {
            obj_btn[btn_juQing].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 10)
        {
            obj_btnDown.gameObject.SetActive(true);
            obj_btn[btn_movieList].gameObject.SetActive(true);
        }
       
        if (Main.instance.gameMainProgress > 20)
        {
            obj_btn[btn_cos].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 30)
        {
            obj_btn[btn_task].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 40)
        {
            obj_btn[btn_game].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 45)
        {
            obj_btn[btn_shop].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 50)
        {
            obj_btn[btn_bag].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 60)
        {
            obj_btn[btn_zhenCang].gameObject.SetActive(true);
        }
        if (Main.instance.gameMainProgress > 65)
        {
            obj_btn[btn_sms].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Resets the new-movie flags and hides all highlight images before the first frame.
    /// </summary>
    void Awake()
    {
        isNewMovie0 = false;
        isNewMovie1 = false;
        isNewMovie2 = false;
        AllImageBgHide();
    }

	/// <summary>
	/// Background tap handler; it only hides the top bar's info.
	/// </summary>
	public void hideOtherObj(){
		Debug.Log ("点击了bg");
		Main.instance.obj_topBar.HideInfo ();
	}

    public void ShowClothesRedPoint(bool show)
    {
        image_ClothesRedPoint.gameObject.SetActive(show);
    }

    public void ShowSmsRedPoint(bool show)
    {
        image_SmsRedPoint.gameObject.SetActive(show);
    }
      /// <summary>
      /// GAMETYPE_NONE only re-shows the bottom bar. GAMETYPE_TEST_MOVE hides the bottom bar and
      /// each slot's button and timer, then allocates one entry per slot of the player's test story
      /// data. For each slot it keeps the first entry whose isPlay is false, together with its
      /// index j: if slot 1 holds played, played, unplayed, then girlVideoData[1] is the third
      /// entry and girlVideoIndex[1] is 2. Any other game type leaves the arrays as they were.
      /// </summary>
      public  void InitMenuData()
        {
            switch (Main.instance.testGameType)
            {
               case Main.GameType.GAMETYPE_NONE:
                    obj_btnDown.gameObject.SetActive(true);
                    break;
               case Main.GameType.GAMETYPE_TEST_MOVE:
                    obj_btnDown.gameObject.SetActive(false);
                    // Bounded by obj_time.Length, so btn_testGirlVideo must be at least as long.
                    for(int i=0;i<obj_time.Length;i++)
                    {
                        btn_testGirlVideo[i].gameObject.SetActive(false);
                        obj_time[i].gameObject.SetActive(false);
                    }
                    int count = PlayerManager.Instance.playerData.testPlayerSotryVideoData.Length;
                    girlVideoData = new TestPlayerStoryVideoData[count];
                    girlVideoIndex = new int[count];
                    girlVideoCanPlay = new bool[count];
                    Debug.Log("time : " + DateTimeUtils.ConvertLongDateTime(DateTimeUtils.instance.getCurrentDateTimeLong()));
                    for (int i = 0; i < count; i++)
                    {
                        girlVideoData[i] = new TestPlayerStoryVideoData();
                        for (int j = 0; j < PlayerManager.Instance.playerData.testPlayerSotryVideoData[i].Count; j++)
                        {
                            if (!PlayerManager.Instance.playerData.testPlayerSotryVideoData[i][j].isPlay)
                            {
                                girlVideoData[i] = PlayerManager.Instance.playerData.testPlayerSotryVideoData[i][j];
                                girlVideoIndex[i] = j;
                                // Every found slot starts locked; only Update flips it to true
                                // once the unlock time has passed.
                                girlVideoCanPlay[i] = false;
                                break;
                            }

                        }
                    }
                    break;
                default:
                    break;

            }        
        }

    //萝莉新剧情入口
	public void ClickLuoLi()
	{
            // Slot 0 entry point. It plays the click sound, then either opens the slot's video in
            // the movie panel and hides this menu, or warns that the unlock time has not arrived.
            // girlVideoData is read before the check, so InitMenuData must have run in test-movie
            // mode.
            Debug.Log("点击萝莉");

            SoundManager.instance.PlayNewAUD(2, false);
            Debug.Log("" + girlVideoData[0].videoIndex);
            if (girlVideoCanPlay[0])
            {
                // Maps the slot's videoIndex to a NewStoryVideoInfo, kept in the video field for
                // the movie panel.
                video = ToolFunc.searchStoryVideoName(girlVideoData[0].videoIndex);
                Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

                this.gameObject.SetActive(false);
            }
            else
            {
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
            }
	}

    //新版入口
    public void ClickYuJie()
	{
		// Same flow as ClickLuoLi, for slot 1.
		Debug.Log ("点击御姐");
                SoundManager.instance.PlayNewAUD(2, false);

        Debug.Log("" + girlVideoData[1].videoIndex);

        if (girlVideoCanPlay[1])
            {
                video = ToolFunc.searchStoryVideoName(girlVideoData[1].videoIndex);
                Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

                this.gameObject.SetActive(false);
            }
            else
            {
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
            }
	}

    //新版
	public void ClickNvShen()
	{
		// Same flow for slot 2, without logging the video index first.
		Debug.Log ("点击女神");
                SoundManager.instance.PlayNewAUD(2, false);
            if (girlVideoCanPlay[2])
            {
                video = ToolFunc.searchStoryVideoName(girlVideoData[2].videoIndex);
                Main.instance.ShowPanelMovie(video, Panel_Movie.MOVIE_TYPE_1);

                this.gameObject.SetActive(false);
            }
            else
            {
                WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "解锁时间未到，暂时无法观看！");
            }
        
	}

    //剧情
	public void OnClickJuQingButton () {
        // Outside the test-movie game type the JuQing button does nothing.
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            Main.instance.ShowPanelNewMovieList();
        }
	}

	/// <summary>
	/// In the test-movie game type this only warns that the feature is not open yet, after hiding
	/// the top bar info. Otherwise, outside the 0.6 s window, it plays the click sound and checks
	/// the four list panels. With none open, it opens the movie list with highlight 0. If the movie
	/// list itself is open, it closes it, so the button toggles. Any other open panel is hidden and
	/// handed a callback that opens the movie list through InitMovieListPanel.
	/// </summary>
	public void OnClick_MovieList()
    {
        Main.instance.obj_topBar.HideInfo();
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
        // isBottomBtnTime is shared by all bottom-bar handlers, so a tap on any of them blocks the
        // others until Update clears it.
        if (!isBottomBtnTime)
        {
            isBottomBtnTime = true;
                SoundManager.instance.PlayNewAUD(2, false);

            if (!Main.instance.panel_newTask.isOpen && !Main.instance.panel_Game.isOpen && !Main.instance.panel_zhenCangList.isOpen && !Main.instance.panel_movieList.isOpen)
            {
                Main.instance.ShowPanelMovieList();
                ShowImageBg(0);
            }
            else
            {
                if (Main.instance.panel_movieList.isOpen)
                {
                    Main.instance.panel_movieList.HideAndClose();
                }
                if (Main.instance.panel_newTask.isOpen)
                {
                    // The movie list is not opened here directly; it is shown from the callback
                    // given to Hide.
                    Main.instance.panel_newTask.Hide(() =>
                    {
                        InitMovieListPanel();
                    });
                }
                if (Main.instance.panel_Game.isOpen)
                {
                    Main.instance.panel_Game.Hide(() =>
                    {
                        InitMovieListPanel();
                    });
                }
                if (Main.instance.panel_zhenCangList.isOpen)
                {
                    Main.instance.panel_zhenCangList.Hide(() =>
                    {
                        InitMovieListPanel();
                    });
                }
            }
        }
		
	}

    /// <summary>
    /// Shared by every Hide callback that switches into the movie list, so the highlight follows
    /// the panel that opens.
    /// </summary>
    private void InitMovieListPanel()
    {
        Main.instance.ShowPanelMovieList();
        ShowImageBg(0);
    }

    //任务
	public void OnClick_NewTask()
	{
        // Same toggle-or-switch scheme as OnClick_MovieList, with the task panel and highlight 1.
        // showQuan(false) runs before the task panel opens on both the direct and callback paths,
        // and the top bar info is not hidden first.
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
        if (!isBottomBtnTime)
        {
            isBottomBtnTime = true;
                SoundManager.instance.PlayNewAUD(2, false);

            if (!Main.instance.panel_movieList.isOpen && !Main.instance.panel_Game.isOpen && !Main.instance.panel_zhenCangList.isOpen && !Main.instance.panel_newTask.isOpen)
            {
                Main.instance.obj_topBar.showQuan(false);
                Main.instance.ShowPanelNewTask();
                ShowImageBg(1);
            }
            else
            {
                // Tapping task while the task panel is open closes it.
                if (Main.instance.panel_newTask.isOpen)
                {
                    Main.instance.panel_newTask.HideAndClose();
                }
                if (Main.instance.panel_movieList.isOpen)
                {
                    Main.instance.panel_movieList.Hide(() =>
                    {
                        InitNewTaskPanel();
                    });
                }

                if (Main.instance.panel_Game.isOpen)
                {
                    Main.instance.panel_Game.Hide(() =>
                    {
                        InitNewTaskPanel();
                    });
                }

                if (Main.instance.panel_zhenCangList.isOpen)
                {
                    Main.instance.panel_zhenCangList.Hide(() =>
                    {
                        InitNewTaskPanel();
                    });
                }




            }

        }
	}

    /// <summary>
    /// Callback path, mirroring the direct open at the top of OnClick_NewTask.
    /// </summary>
    private void InitNewTaskPanel()
    {
        Main.instance.obj_topBar.showQuan(false);

        Debug.Log("dfdfd");
        Main.instance.ShowPanelNewTask();
        ShowImageBg(1);
    }

    //游戏界面
	public void OnClick_GameList()
    {
        // Same scheme for the game panel, with highlight 2.
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
        if (!isBottomBtnTime)
        {
            isBottomBtnTime = true;
                SoundManager.instance.PlayNewAUD(2, false);
            
            Debug.Log ("打开游戏列表");

            if (!Main.instance.panel_movieList.isOpen && !Main.instance.panel_newTask.isOpen && !Main.instance.panel_zhenCangList.isOpen && !Main.instance.panel_Game.isOpen)
            {

                Main.instance.ShowPanelGame();
                ShowImageBg(2);
            }
            else
            {
                if (Main.instance.panel_Game.isOpen)
                {
                    Main.instance.panel_Game.HideAndClose();
                }
                if (Main.instance.panel_movieList.isOpen)
                {
                    Main.instance.panel_movieList.Hide(() =>
                    {
                        InitGamePanel();
                    });
                }

                if (Main.instance.panel_newTask.isOpen)
                {
                    Main.instance.panel_newTask.Hide(() =>
                    {
                        InitGamePanel();
                    });
                }

                if (Main.instance.panel_zhenCangList.isOpen)
                {
                    Main.instance.panel_zhenCangList.Hide(() =>
                    {
                        InitGamePanel();
                    });
                }

            }
        }
        
	}

    private void InitGamePanel()
    {
        Main.instance.ShowPanelGame();
        ShowImageBg(2);
    }

    //珍藏
	public void OnClick_ZhenCang()
    {
        // Same scheme for the ZhenCang list, with highlight 3.
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
        if (!isBottomBtnTime)
        {
            isBottomBtnTime = true;
                SoundManager.instance.PlayNewAUD(2, false);
            
            Debug.Log ("打开珍藏界面");

            if (!Main.instance.panel_movieList.isOpen && !Main.instance.panel_Game.isOpen && !Main.instance.panel_newTask.isOpen && !Main.instance.panel_zhenCangList.isOpen)
            {
                Main.instance.ShowPanelZhenCangList();
                ShowImageBg(3);
            }
            else
            {
                if (Main.instance.panel_zhenCangList.isOpen)
                {
                Main.instance.panel_zhenCangList.HideAndClose();
            }
               
            if (Main.instance.panel_movieList.isOpen)
                {
                    Main.instance.panel_movieList.Hide(() =>
                    {
                        InitZhenCangPanel();
                    });
                }

                if (Main.instance.panel_Game.isOpen)
                {
                    Main.instance.panel_Game.Hide(() =>
                    {
                        InitZhenCangPanel();
                    });
                }

                if (Main.instance.panel_newTask.isOpen)
                {
                    Main.instance.panel_newTask.Hide(() =>
                    {
                        InitZhenCangPanel();
                    });
                }

            }
        }
        
	}

    private void InitZhenCangPanel()
    {
        Main.instance.ShowPanelZhenCangList();
        ShowImageBg(3);
    }

    //商店
	public void OnClick_Shop()
	{
        // Shop, bag and clothes open directly, with no tap throttle and no check of the list
        // panels. showQuan(false) runs before the test-movie check, so it applies even when only
        // the warning is shown.
        Main.instance.obj_topBar.showQuan(false);
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
                SoundManager.instance.PlayNewAUD(2, false);
        
        Debug.Log ("打开商店界面");
		// Opens the shop on its item tab; the two logs that follow only record stamina values.
		Main.instance.ShowPanelShop (Panel_Shop.SHOP_TYPE_ITEMS);
		Debug.Log ("---PlayerManager.Instance.playerData.tili---" + PlayerManager.Instance.playerData.tili);
		Debug.Log ("---PlayerManager.Instance.playerData.stamina---" + PlayerManager.Instance.playerData.stamina);
	}

	/// <summary>
	/// Clears the top bar's quan display and info, then shows pop-up package 23. Whether this
	/// button is visible at all is decided each frame in Update.
	/// </summary>
	public void OnClick_Privilege(){
		Main.instance.obj_topBar.showQuan (false);
		Main.instance.obj_topBar.HideInfo ();
		PackageManager.instance.ShowPopPackage (23);
	}

	//背包
	public void OnClick_Bag ()
    {
        // Opens the bag directly, in the same order as OnClick_Shop.
        Main.instance.obj_topBar.showQuan(false);
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
                SoundManager.instance.PlayNewAUD(2, false);
        
        Debug.Log ("打开背包界面");
		Main.instance.ShowPanelBag ();
	}

	//短信
	public void OnClick_Sms ()
    {
        // Messages use the bottom-bar throttle, but the message panel is not among the four
        // checked panels, so there is no close-on-second-tap branch. With no list panel open it
        // opens again. With one open, it hides that panel and opens messages from the callback.
        // Highlight 4 is set before the panel is shown.
        Main.instance.obj_topBar.showQuan(false);
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
        if (!isBottomBtnTime)
        {
            isBottomBtnTime = true;
                SoundManager.instance.PlayNewAUD(2, false);
            
            Debug.Log ("打开短信界面");
            if (!Main.instance.panel_movieList.isOpen && !Main.instance.panel_Game.isOpen && !Main.instance.panel_newTask.isOpen && !Main.instance.panel_zhenCangList.isOpen)
            {
                ShowImageBg(4);
                Main.instance.ShowPanelNewSms();
            }
            else
            {
                if (Main.instance.panel_zhenCangList.isOpen)
                {
                    Main.instance.panel_zhenCangList.Hide(() =>
                    {
                        InitSmsPanel();
                    });
                }
                if (Main.instance.panel_movieList.isOpen)
                {
                   Main.instance.panel_movieList.Hide(() =>
                    {
                        InitSmsPanel();
                    });
                }

                if (Main.instance.panel_Game.isOpen)
                {
                    Main.instance.panel_Game.Hide(() =>
                    {
                        InitSmsPanel();
                    });
                }

                if (Main.instance.panel_newTask.isOpen)
                {
                    Main.instance.panel_newTask.Hide(() =>
                    {
                        InitSmsPanel();
                    });
                }

            }

        }
                
	}

    /// <summary>
    /// Callback path with the same order as the direct one: highlight first, then the message
    /// panel.
    /// </summary>
    private void InitSmsPanel()
    {
        ShowImageBg(4);
        Main.instance.ShowPanelNewSms();
    }

	//换装
	public void OnClick_ChangeClothes ()
    {
        // Opens the clothes chooser directly, like the shop.
        Main.instance.obj_topBar.showQuan(false);
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            WarningManager.instance.ShowWarning(WarningManager.WARNING_TYPE_0, "此功能暂未开放！");
            return;
        }
                SoundManager.instance.PlayNewAUD(2, false);
        
        Debug.Log ("换装");
		Main.instance.ShowPanelChoose ();
	}

	//摸脸
	public void OnClick_TouchFace ()
    {
        // The touch handlers share isTime, so one reaction video starts per 5 s window. The
        // touched area reaches the video controller as a TouchType.
        if (!isTime)
        {
            isTime = true;
            Debug.Log("TouchFace");
            Main.instance.obj_topBar.HideInfo();
            mainMenuMovieCtrl.PlayAnotherVideo(TouchType.FACE);
        }
		
	}

	//摸胸
	public void OnClick_TouchChest ()
    {
        // Same 5 s gate as OnClick_TouchFace, for the chest area.
        if (!isTime)
        {
            isTime = true;
            Main.instance.obj_topBar.HideInfo();
            Debug.Log("TouchChest");
            mainMenuMovieCtrl.PlayAnotherVideo(TouchType.CHEST);
        }
		
	}

	//摸手
	public void OnClick_TouchHand ()
    {
        if (!isTime)
        {
            isTime = true;
            Main.instance.obj_topBar.HideInfo();
            Debug.Log("TouchHand");
            mainMenuMovieCtrl.PlayAnotherVideo(TouchType.HAND);
        }
		
	}

	//摸腿
	public void OnClick_TouchLeg ()
    {
        if (!isTime)
        {
            isTime = true;
            Main.instance.obj_topBar.HideInfo();
            Debug.Log("TouchLeg");
            mainMenuMovieCtrl.PlayAnotherVideo(TouchType.LEG);
        }
		
		
	}

    /// <summary>
    /// Each frame does three independent jobs: it expires the two tap throttles, refreshes the
    /// test-movie slots, and sets the privilege button's visibility.
    /// </summary>
    void Update()
    {
        if (isTime)
        {
            tempTime += Time.deltaTime;
            // The gate reopens on the first frame after more than 5 s have accumulated. The
            // counter restarts from zero rather than carrying the overshoot.
            if (tempTime > 5f)
            {
                isTime = false;
                tempTime = 0;
            }
        }

        if (isBottomBtnTime)
        {
            bottomBtnTempTime += Time.deltaTime;
            // The 0.6 s bottom-bar window is reset the same way.
            if (bottomBtnTempTime > 0.6f)
            {
                isBottomBtnTime = false;
                bottomBtnTempTime = 0;
            }
        }
        //新版福利活动
        if (Main.instance.testGameType == Main.GameType.GAMETYPE_TEST_MOVE)
        {
            Debug.Log("Main.GameType.GAMETYPE_TEST_MOVE");
            // Requires girlVideoData to have been allocated by InitMenuData in this mode. A slot
            // still before its unlock time shows its timer and hides its button. Once the time
            // passes, a slot with a story name is marked playable and its button shown.
            for (int i = 0; i < girlVideoData.Length; i++)
            {
                // A slot whose stories are all played keeps a fresh TestPlayerStoryVideoData, with no
                // story name, and never counts as unlocked.
                if (girlVideoData[i].unLockTime > DateTimeUtils.instance.getCurrentDateTimeLong())
                {
                    obj_time[i].gameObject.SetActive(true);
                    btn_testGirlVideo[i].gameObject.SetActive(false);
                    //按照距离上次解锁时间计算倒计时
                    System.DateTime now = DateTimeUtils.instance.getCurrentDateTime();
                     System.DateTime unlockTime = DateTimeUtils.ConvertLongDateTime(girlVideoData[i].unLockTime);
                    System.TimeSpan timeLeft = unlockTime - now;
                    // Only the TimeSpan's Minutes and Seconds components are shown, without zero
                    // padding. With 4 minutes 5 seconds left the text reads "4:5", and any whole
                    // hours left are not shown.
                    textGirlVideoTime[i].text = "" + timeLeft.Minutes + ":" + timeLeft.Seconds;
                    //UI进度条展示
                    float _value = (float)(((Main.MOVIETIME * 60) - (((timeLeft.Minutes * 60) + timeLeft.Seconds) * 1)) / (Main.MOVIETIME * 60));
                    // The fill is the elapsed share of a Main.MOVIETIME-minute wait: total seconds
                    // minus seconds left, divided by total seconds. It rises toward 1 as unlock
                    // nears, again reading the remaining time from the minute and second
                    // components only.
                    imgBarTop[i].fillAmount = _value;
                }
                else if (girlVideoData[i].storyVideoName != null)
                {
                    //按钮可点击状态
                    girlVideoCanPlay[i] = true;
                    // Nothing here sets girlVideoCanPlay back to false, so a slot stays playable
                    // until InitMenuData rebuilds the arrays.
                    btn_testGirlVideo[i].gameObject.SetActive(true);
                    obj_time[i].gameObject.SetActive(false);
                }
            }
        }

        // Re-evaluated every frame, so the button appears or disappears as soon as either value
        // changes, with no call needed from other code.
        if (PlayerManager.Instance.playerData.nolimit_Package == 0 && Main.instance.gameMainProgress >= 10000)
        {
            button_Privilege.gameObject.SetActive(true);
        }else
        {
            button_Privilege.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Hides every highlight, then shows the one at index, which must lie inside image_bg.
    /// </summary>
    private void ShowImageBg(int index)
    {
        AllImageBgHide();
        image_bg[index].gameObject.SetActive(true);
    }
    /// <summary>
    /// Turns off every highlight image; ShowImageBg relies on it so that only one stays on.
    /// </summary>
    public void AllImageBgHide()
    {
        for (int i=0;i< image_bg.Length; i++)
        {
            image_bg[i].gameObject.SetActive(false);
        }
    }
}
