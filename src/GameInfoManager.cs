/*
 * Holds game-wide session state and the static configuration tables loaded through ToolFunc. The
 * static constructor runs on first use of the type, creates a DontDestroyOnLoad host with this
 * component and then calls InitAllData, so the tables are filled before any caller reads them
 * through the static fields. Per-session fields such as gameMode, watchTableID, the item and
 * activity responses and dailyRewardData are public fields written and read by other code.
 * IsGetDailyReward reads dailyRewardData to decide whether today's reward can be claimed.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameInfoManager : MonoBehaviour {
    /// <summary>
    /// GAME_PS_1 to GAME_PS_25 equal five times their suffix, e.g. GAME_PS_7 is 35; GAME_PS_29 and
    /// GAME_PS_OK do not follow that step.
    /// </summary>
    public const int GAME_PS_0 = 0;
    public const int GAME_PS_1 = 5;
    public const int GAME_PS_2 = 10;
    public const int GAME_PS_3 = 15;
    public const int GAME_PS_4 = 20;
    public const int GAME_PS_5 = 25;
    public const int GAME_PS_6 = 30;
    public const int GAME_PS_7 = 35;
    public const int GAME_PS_8 = 40;
    public const int GAME_PS_9 = 45;
    public const int GAME_PS_10 = 50;
    public const int GAME_PS_11 = 55;
    public const int GAME_PS_12 = 60;
    public const int GAME_PS_13 = 65;
    public const int GAME_PS_14 = 70;
    public const int GAME_PS_15 = 75;
    public const int GAME_PS_16 = 80;
    public const int GAME_PS_17 = 85;
    public const int GAME_PS_18 = 90;
    public const int GAME_PS_19 = 95;
    public const int GAME_PS_20 = 100;
    public const int GAME_PS_21 = 105;
    public const int GAME_PS_22 = 110;
    public const int GAME_PS_23 = 115;
    public const int GAME_PS_24 = 120;
    public const int GAME_PS_25 = 125;
    public const int GAME_PS_29 = 129;
    public const int GAME_PS_OK = 10000;
    /// <summary>
    /// GAME_INTRO_n equals n, from 0 to 29.
    /// </summary>
    public const int GAME_INTRO_0 = 0;
    public const int GAME_INTRO_1 = 1;
    public const int GAME_INTRO_2 = 2;
    public const int GAME_INTRO_3 = 3;
    public const int GAME_INTRO_4 = 4;
    public const int GAME_INTRO_5 = 5;
    public const int GAME_INTRO_6 = 6;
    public const int GAME_INTRO_7 = 7;
    public const int GAME_INTRO_8 = 8;
    public const int GAME_INTRO_9 = 9;
    public const int GAME_INTRO_10 = 10;
    public const int GAME_INTRO_11 = 11;
    public const int GAME_INTRO_12 = 12;
    public const int GAME_INTRO_13 = 13;
    public const int GAME_INTRO_14 = 14;
    public const int GAME_INTRO_15 = 15;
    public const int GAME_INTRO_16 = 16;
    public const int GAME_INTRO_17 = 17;
    public const int GAME_INTRO_18 = 18;
    public const int GAME_INTRO_19 = 19;
    public const int GAME_INTRO_20 = 20;
    public const int GAME_INTRO_21 = 21;
    public const int GAME_INTRO_22 = 22;
    public const int GAME_INTRO_23 = 23;
    public const int GAME_INTRO_24 = 24;
    public const int GAME_INTRO_25 = 25;
    public const int GAME_INTRO_26 = 26;
    public const int GAME_INTRO_27 = 27;
    public const int GAME_INTRO_28 = 28;
    public const int GAME_INTRO_29 = 29;
    //游戏模式
    public const int GAME_MODE_OFFLINE = -1;  //离线模式 
    public const int GAME_MODE_0 = 0;
    public const int GAME_MODE_1 = 1;
    public const int GAME_MODE_2 = 2;
    public const int GAME_MODE_TUT = 3;
    public const int GAME_TEST_GAMBLING0 = 4;
    public const int GAME_TEST_GAMBLING1 = 5;
    public const int GAME_MODE_WATCH = 6;
    //游戏子模式
    public const int GAME_SUB_PLAY = 0;
    public const int GAME_SUB_WATCH = 1;
    //主界面跳转场景类型
    public const int JUMP_NONE = -1;//不跳转
    public const int JUMP_MONEY = 0;//跳转提示付钱
    public const int JUMP_1V1 = 1;//跳转1v1
    public const int JUMP_GAMBLING0 = 2;//跳转赌博者

    public static GameInfoManager instance;
    /// <summary>
    /// Starts as GAME_TEST_GAMBLING0 (4) until setGameMode stores another value, which it does
    /// without checking it against the GAME_MODE constants.
    /// </summary>
    public int gameMode = GAME_TEST_GAMBLING0;
    public int gameSubMode = GAME_SUB_PLAY;
    public long watchTableID;
    public int mainMenuJumpType = JUMP_NONE;
    public int sceneType;
    public int cueIndex;
    public int tableIndex;

    public NewSyncTableRespData newSyncTableData;
    public GetAllItemsData gameAllItemsData;
    public GetItemData[] newPlayerGetItemData;
    public ActivityRespData[] info_actData;
    public bool isShowAct = false;
    /// <summary>
    /// 默认用户数据
    /// </summary>
    public static PlayerInfo default_player = null;
    /// <summary>
    /// Null until assigned elsewhere; IsGetDailyReward treats null as nothing to claim.
    /// </summary>
    public DailyRewardResp dailyRewardData;
  
    //游戏表格数据
    public static NewLevelData[] LevelData0;
    public static NewLevelData[] LevelData1;
    public static NewLevelData[] LevelData2;
    public static NewSignInfo[] SignData;
    public static NewItemInfo[] ItemData;
    public static NewJobInfo[] JobData;
    public static NewTaskInfo[] TaskData;
    public static NewVideoInfo[] VideoData;
    public static NewStoryVideoInfo[] StoryVideoData;
    public static NewPhotoListInfo[] PhotoListData;
    public static NewTouchVideoData[] TouchVideoData;

    public static NewClothesData[] ClothesData;
    public static NewIdleVideoData[] IdleVideoData;

    public static NewGameData[] GameData;
    public static NewZhenCangData[] ZhenCangData0;
    public static NewZhenCangData[] ZhenCangData1;
    public static NewZhenCangData[] ZhenCangData2;
    public static NewGiftInfo[] GiftData;

    /// <summary>
    /// Views over GiftData split by its type and limit fields, built together with GiftData in
    /// InitAllData.
    /// </summary>
    public static List<NewGiftInfo> GiftSmsData;
    public static List<NewGiftInfo> GiftTehuiData;
    public static List<NewGiftInfo> GiftPackageData;
    public static List<NewGiftInfo> GiftCoinData;
    public static List<NewGiftInfo> GiftOneData;   //只能赠送一次的礼物
    public static NewReplacementVideoData[] ReplacementVideoData;

    //赠送表数据 分类
    public const int GIFT_TYPE_SMS = 0;//短信礼物
    public const int GIFT_TYPE_TEHUI = 1;//特惠礼物
    public const int GIFT_TYPE_PACKAGE = 2;//礼包
    public const int GIFT_TYPE_COIN = 3;//金币礼物


    /// <summary>
    /// The runtime runs this once, before the first static member access or instance creation, so
    /// reading GameInfoManager.instance or any table anywhere triggers host creation and the full
    /// table load.
    /// </summary>
    static GameInfoManager()
    {

        if (instance == null)
        {
            GameObject go = new GameObject("GameInfoManager");   //调用本脚本后自动挂在场景内
            DontDestroyOnLoad(go);
            // instance is assigned only here in this class, which has no Awake.
            instance = go.AddComponent<GameInfoManager>();    
            InitAllData();
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void setGameMode(int _mode)
    {
        gameMode = _mode;
    }

    /// <summary>
    /// 当日七天登录奖励是否可领取
    /// </summary>
    /// <returns></returns>
    public bool IsGetDailyReward()
    {
        // weekOfDay is read as 1-based: a weekOfDay of 3 reads rewardItems[2], and isGet 0 there
        // gives true; a null dailyRewardData gives false.
        if (dailyRewardData != null)
        {
            //当日是否已领取
            int curDay = dailyRewardData.data.weekLoginRewardItem.weekOfDay - 1;
            if (dailyRewardData.data.weekLoginRewardItem.rewardItems[curDay].isGet == 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 初始化所有表格数据
    /// </summary>
    static void InitAllData()
    {
        // Each table is loaded only while its field is null, so a second call reloads nothing; the
        // level and ZhenCang tables are loaded once per index 0, 1 and 2 into separate fields.
        if (LevelData0 == null)
        {
            LevelData0 = ToolFunc.InitLevelData(0);
        }
        if (LevelData1 == null)
        {
            LevelData1 = ToolFunc.InitLevelData(1);
        }
        if (LevelData2 == null)
        {
            LevelData2 = ToolFunc.InitLevelData(2);
        }
        if (SignData == null)
        {
            SignData = ToolFunc.InitSignData();
        }
        if (ItemData == null)
        {
            ItemData = ToolFunc.InitShopItemData();
        }
        if (JobData == null)
        {
            JobData = ToolFunc.InitJobData();
        }
        if (TaskData == null)
        {
            TaskData = ToolFunc.InitTaskData();
        }
        if (VideoData == null)
        {
            VideoData = ToolFunc.InitVideoData();
        }
        if (StoryVideoData == null)
        {
            StoryVideoData = ToolFunc.InitStoryVideoData();
        }
        if (PhotoListData == null)
        {
            PhotoListData = ToolFunc.InitPhotoListData();
        }

        //赠送表数据  
        if (GiftData == null)
        {
            GiftData = ToolFunc.InitGiftData();
            // The bucket lists are created only in this branch, when GiftData was null, so later
            // calls do not rebuild them.
            GiftSmsData = new List<NewGiftInfo>();
            GiftTehuiData = new List<NewGiftInfo>();
            GiftPackageData = new List<NewGiftInfo>();
            GiftCoinData = new List<NewGiftInfo>();
            GiftOneData = new List<NewGiftInfo>();
            // Each gift lands in at most one type list, and a type outside 0–3 in none; the limit
            // check is separate, so a type 1 gift with limit 1 goes into both GiftTehuiData and
            // GiftOneData.
            for (int i = 0; i < GiftData.Length; i++)
            {
                if (GiftData[i].type == GIFT_TYPE_SMS)
                {
                    GiftSmsData.Add(GiftData[i]);
                }
                else if (GiftData[i].type == GIFT_TYPE_TEHUI)
                {
                    GiftTehuiData.Add(GiftData[i]);
                }
                else if (GiftData[i].type == GIFT_TYPE_PACKAGE)
                {
                    GiftPackageData.Add(GiftData[i]);
                }
                else if (GiftData[i].type == GIFT_TYPE_COIN)
                {
                    GiftCoinData.Add(GiftData[i]);
                }
                if(GiftData[i].limit == 1)   //只能赠送一次的礼物
                {
                    GiftOneData.Add(GiftData[i]);
                }
            }
        }
        if(GiftSmsData == null)
        {
        }
        if (TouchVideoData == null)
        {
            TouchVideoData = ToolFunc.InitTouchVideoData();
        }

        if(ClothesData == null)
        {
            ClothesData = ToolFunc.InitClothesData();
        }
        if(IdleVideoData == null)
        {
            IdleVideoData = ToolFunc.InitIdleVideoData();
        }

        // GameData, the ZhenCang tables and ReplacementVideoData follow the same null check;
        // ReplacementVideoData is indexed by girl id in MainMenuMovieCtrl.
        if(GameData == null)
        {
            GameData = ToolFunc.InitGameData();
        }
        if(ZhenCangData0 == null)
        {
            ZhenCangData0 = ToolFunc.InitZhenCangData(0);
        }
        if (ZhenCangData1 == null)
        {
            ZhenCangData1 = ToolFunc.InitZhenCangData(1);
        }
        if (ZhenCangData2 == null)
        {
            ZhenCangData2 = ToolFunc.InitZhenCangData(2);
        }
        if(ReplacementVideoData == null)
        {
            ReplacementVideoData = ToolFunc.InitReplacementVideoData();
        }
    }
}
