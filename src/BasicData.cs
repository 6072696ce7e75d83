/*
 * Holds every game table in one ScriptableObject asset, so Unity serializes them together and
 * InitDataManager can load them with one Resources.Load call and copy each field into its own
 * static. Most tables are classes made of arrays, one array per column. The sms, phone, guide,
 * friend and video-dialog tables are lists of such classes. Fields ending in 0, 1 and 2 hold the
 * same kind of table for three separate tiers.
 */
using System.Collections.Generic;
using UnityEngine;

public class BasicData : ScriptableObject {

    //名变换数据
    public Xlsx_NameData nameData;

    //☆等级数据
    public Xlsx_LevelData levelData0;
    //★等级数据
    public Xlsx_LevelData levelData1;
    //完全体等级数据
    public Xlsx_LevelData levelData2;

    //☆短信数据
    public List<Xlsx_SmsData> smsData0;
    //★短信数据
    public List<Xlsx_SmsData> smsData1;
    //完全体短信数据
    public List<Xlsx_SmsData> smsData2;

    //☆信件集数据
    public Xlsx_GirlCollection girlCollection0;
    //★信件集数据
    public Xlsx_GirlCollection girlCollection1;
    //完全体信件集数据
    public Xlsx_GirlCollection girlCollection2;

    //电话数据
    public List<Xlsx_PhoneData> phoneData;

    //引导数据
    public List<Xlsx_GuideData> guideData;

    //朋友数据
    public List<Xlsx_FriendData> friendData;

    //道具数据
    public Xlsx_ItemsData itemsData;

    //兼职的数据
    public Xlsx_JobData jobData;

    //任务数据
    public Xlsx_TaskData taskData;
    //电话视频数据
    public Xlsx_VideoData videoData;
    //游戏 主线故事数据
    public Xlsx_StoryVideoData storyVideoData;

    //图鉴数据
    public Xlsx_PhotoListData photoListData;
    //图鉴集数据
    public Xlsx_PhotoData photoData;

    /// <summary>
    /// InitDataManager copies this table into _signData.
    /// </summary>
    public Xlsx_SignData signData;
    //礼物数据
    public Xlsx_GiftData giftData;

    /// <summary>
    /// These are three tiers of dialog lists, read in ReadAsset as the plain, ★ and 完全体 video
    /// dialogs.
    /// </summary>
    public List<Xlsx_VideoDialogData> videoDialogData0;
    public List<Xlsx_VideoDialogData> videoDialogData1;
    public List<Xlsx_VideoDialogData> videoDialogData2;
    //点击视频数据
    public Xlsx_TouchVideoData touchVideoData;
    //衣服数据
    public Xlsx_ClothesData clothesData;
    //待机动画视频
    public Xlsx_IdleVideoData idleVideoData;
    //游戏角色数据
    public Xlsx_GameData gameData;
    //换装视频数据
    public Xlsx_ReplacementVideoData rVideoData;
}
