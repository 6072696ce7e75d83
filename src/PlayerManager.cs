using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The logged-in player: the character the server returned, the register token and the player's
/// saved progress. One instance for the whole session.
/// </summary>
public class PlayerManager
{
    private static PlayerManager instance = new PlayerManager();
    public static PlayerManager Instance
    {
        get { return instance; }
    }

    /// <summary>
    /// A blank character until login replaces it, so screens read before login still work.
    /// </summary>
    public PlayerInfo SelfInfo = new PlayerInfo();
    public QuickLoginInfo RegInfo;
    public PlayerData playerData;

    /// <summary>
    /// The id reported to the Android side with the player info.
    /// </summary>
    public long RuleId
    {
        get { return SelfInfo.id; }
    }

    /// <summary>
    /// Progress of a new character: empty lists, never signed in, full tili and stamina, sound on,
    /// the first girl in her first outfit, every outfit the clothes table prices at 0 money and 0
    /// diamonds owned, and every girl's stories in table order, none played.
    /// </summary>
    public void InitNewPlayerData()
    {
        playerData = new PlayerData();
        playerData.tili = 100;
        playerData.stamina = 100;
        playerData.curGirlId = 0;
        playerData.curClothesId = 5000;
        playerData.gameProgress = 0;
        playerData.playerSet = "1";

        playerData.playerSign = new PlayerSignData();
        playerData.playerSign.signID = -1;
        playerData.playerJob = new PlayerJobData();

        playerData.playerBag = new List<PlayerBagItemData>();
        playerData.playerTask = new List<PlayerTaskData>();
        playerData.playerVideo = new List<PlayerVideoItemData>();
        playerData.playerPhotoList = new List<PlayerPhotoListData>();
        playerData.playerPhoneList = new List<PlayerPhoneData>();
        playerData.playerSmsList0 = new List<PlayerSmsData>();
        playerData.playerSmsList1 = new List<PlayerSmsData>();
        playerData.playerSmsList2 = new List<PlayerSmsData>();
        playerData.playerFriendList = new List<PlayerFriendData>();
        playerData.playerPackageList = new List<PlayerPakcageData>();
        playerData.playerZhenCangItemDataList = new List<PlayerZhenCangItemData>();
        playerData.playerClothesDataList = new List<PlayerClothesData>();
        foreach (NewClothesData clothes in GameInfoManager.ClothesData)
        {
            if (clothes.money == 0 && clothes.diamond == 0)
            {
                PlayerClothesData owned = new PlayerClothesData();
                owned.indexId = clothes.id;
                owned.isBuy = true;
                playerData.playerClothesDataList.Add(owned);
            }
        }
        playerData.playerPlotItemData = new List<PlayerPlotItemData>();
        playerData.playerVideoNames = new List<int>();
        playerData.playerStoryVideoData = new List<PlayerStoryVideoData>();
        playerData.playerBuyVideoItem = new List<int>();

        playerData.testPlayerSotryVideoData = new List<TestPlayerStoryVideoData>[3];
        for (int i = 0; i < playerData.testPlayerSotryVideoData.Length; i++)
        {
            playerData.testPlayerSotryVideoData[i] = new List<TestPlayerStoryVideoData>();
        }
        foreach (NewStoryVideoInfo video in GameInfoManager.StoryVideoData)
        {
            TestPlayerStoryVideoData data = new TestPlayerStoryVideoData();
            data.videoIndex = int.Parse(video.name);
            data.storyVideoName = video.name;
            data.isPlay = false;
            data.unLockTime = 0;
            playerData.testPlayerSotryVideoData[video.girlId].Add(data);
        }
    }
}
