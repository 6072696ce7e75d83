/*
 * Loads the BasicData asset from Resources when its GameObject wakes and exposes each table as a
 * public static field for other code. Awake keeps the object across scene loads, then ReadAsset
 * loads AssetsBundle/Android/Data and copies each table reference into its matching static.
 * GetData returns the asset itself. The statics stay null until an Awake has run, so readers must
 * run after it. A second instance would run ReadAsset again and reassign every field.
 */
using UnityEngine;

using System.Collections.Generic;



public class InitDataManager : MonoBehaviour
{
    /// <summary>
    /// 数据（注意名称的对应）
    /// </summary>
    public static Xlsx_NameData _nameData;
    /// <summary>
    /// The 0, 1 and 2 suffixes follow the ☆, ★ and 完全体 tiers named in ReadAsset's comments.
    /// </summary>
    public static Xlsx_LevelData _levelData0;
    public static Xlsx_LevelData _levelData1;
    public static Xlsx_LevelData _levelData2;
    public static List<Xlsx_SmsData> _smsData0;
    public static List<Xlsx_SmsData> _smsData1;
    public static List<Xlsx_SmsData> _smsData2;
    public static List<Xlsx_PhoneData> _phoneData;
    public static List<Xlsx_GuideData> _guideData;
    public static List<Xlsx_FriendData> _friendData;
    public static Xlsx_ItemsData _itemsData;
    public static Xlsx_JobData _jobData;
    public static Xlsx_TaskData _taskData;
    public static Xlsx_VideoData _videoData;
    public static Xlsx_StoryVideoData _storyVideoData;
    public static Xlsx_PhotoListData _photoListData;
    public static Xlsx_PhotoData _photoData;
    public static Xlsx_SignData _signData;
    public static Xlsx_GiftData _giftData;
    public static Xlsx_TouchVideoData _touchVideoData;
    public static Xlsx_ClothesData _clothesData;
    public static Xlsx_IdleVideoData _idleVideoData;
    public static List<Xlsx_VideoDialogData> _videoDialogData0;
    public static List<Xlsx_VideoDialogData> _videoDialogData1;
    public static List<Xlsx_VideoDialogData> _videoDialogData2;
    public static Xlsx_GameData _gameData;
    public static Xlsx_GirlCollection _girlCollection0;
    public static Xlsx_GirlCollection _girlCollection1;
    public static Xlsx_GirlCollection _girlCollection2;
    public static Xlsx_ReplacementVideoData _rVideoData;


    //私有数据
    static BasicData basicData;

    /// <summary>
    /// Awake runs before any Start in the same scene, so the tables are set before those Start
    /// methods read them.
    /// </summary>
    void Awake()
    {
        // Keeps this object alive across scene changes; the static fields hold their values
        // regardless of the object.
        DontDestroyOnLoad(this);

        InitData();
    }

    /// <summary>
    /// 开始初始化游戏数据
    /// </summary>
    void InitData()
    {
        ReadAsset();
    }

    /// <summary>
    /// 获取数据资产BasicData
    /// </summary>
    /// <returns>BasicData</returns>
    public static BasicData GetData()
    {
        // Returns null until ReadAsset has run.
        return basicData;
    }
    
    /// <summary>
    /// 从文件夹中获取数据资产：Assets/Resources/AssetsBundle/Android/Data.asset
    /// </summary>
    private static void ReadAsset()
    {
        // The load path becomes "AssetsBundle/Android/Data" relative to a Resources folder, with
        // the Android segment fixed whatever the build target.
        string a = "/Android";
        // The as cast yields null if nothing is found there or the asset is not BasicData, and the
        // field reads below would then throw NullReferenceException.
        basicData = Resources.Load("AssetsBundle" + a + "/Data") as BasicData;
        Debug.Log("Read Data Finished!");


        #region 设置数据
        // Each static gets a reference to the asset's own object or list, not a copy, so changes
        // made through a static also show through GetData.
        _nameData = basicData.nameData;//玩家名称

        _levelData0 = basicData.levelData0;//☆等级信息
        _levelData1 = basicData.levelData1;//★等级信息
        _levelData2 = basicData.levelData2;//完全体等级信息

        _smsData0 = basicData.smsData0;//☆信息列表
        _smsData1 = basicData.smsData1;//★信息列表
        _smsData2 = basicData.smsData2;//完全体信息列表

        _phoneData = basicData.phoneData;//电话列表

        _guideData = basicData.guideData;//探索动画列表

        _friendData = basicData.friendData;//朋友联系列表

        _itemsData = basicData.itemsData;//商店物品信息

        _jobData = basicData.jobData;//兼职信息

        _taskData = basicData.taskData;//任务信息

        _videoData = basicData.videoData;//电话视频信息

        _storyVideoData = basicData.storyVideoData;//游戏结束的对话

        _photoListData = basicData.photoListData;//图鉴信息

        _photoData = basicData.photoData;//图鉴里的图片

        _signData = basicData.signData;//签到

        _giftData = basicData.giftData;//礼物

        _videoDialogData0 = basicData.videoDialogData0;//视频对话
        _videoDialogData1 = basicData.videoDialogData1;//★视频对话
        _videoDialogData2 = basicData.videoDialogData2;//完全体视频对话

        _touchVideoData = basicData.touchVideoData;

        _clothesData = basicData.clothesData;//衣服

        _idleVideoData = basicData.idleVideoData;//待机动画视频数据

        _gameData = basicData.gameData;

        _girlCollection0 = basicData.girlCollection0;//☆信件集
        _girlCollection1 = basicData.girlCollection1;//★信件集
        _girlCollection2 = basicData.girlCollection2;//完全体信件集

        _rVideoData = basicData.rVideoData;//换装
        #endregion 设置数据

        Debug.Log("Init Data Finished!");
    }
    public static void OnInitCompleted()
    {

    }
}
