/*
 * Plain data classes for the player's saved progress. PlayerData holds currencies, flags and
 * per-feature lists, and the small classes are the entries of those lists and records. They carry
 * no logic: the shop, sign-in and task views change these fields in place and then save SelfInfo.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerData {

	public int diamond = 0;
	public int tili = 0;
	public int stamina = 0;
	public int tiliBuyCount = 0;
	public int staminaBuyCount = 0;
	public int charm = 0;
	public int knowledge = 0;
	public int commerce = 0;
	public int curGirlId = 0; // 当前活动女生ID
	public int curClothesId = 0; // 当前活动服装ID
	public int gameProgress = 0; // 新手引导进度
	public int playerState0 = 0; // 玩家状态ID-0
	public int playerState1 = 0; // 玩家状态ID-1
	public int playerState2 = 0; // 玩家状态ID-2
	public long playerUpdateTime = 0; // 玩家离线游戏时间

	public string playerSet;
	public int si_nuo_Collections;
	public int na_mei_Collections;
	public int jia_jia_Collections;
	/// <summary>
	/// The package flags stay 0 until the package is bought, and the shop package card shows its
	/// buy button only while the matching flag is 0.
	/// </summary>
	public int finish_Package;
	public int god_Package;
	public int nolimit_Package;
	/// <summary>
	/// This is passed to DateTimeUtils.isNewDay to decide whether the daily claim of package 21 is
	/// open.
	/// </summary>
	public long getNolimitPackageTime;
	/// <summary>
	/// Replaced as a whole on each sign-in claim, and put back from a kept reference if the save is
	/// refused.
	/// </summary>
	public PlayerSignData playerSign;
	public List<PlayerBagItemData> playerBag;
	public PlayerJobData playerJob;
	/// <summary>
	/// Indexed in step with GameInfoManager.TaskData.
	/// </summary>
	public List<PlayerTaskData> playerTask;
	public List<PlayerVideoItemData> playerVideo;
	public List<PlayerPhotoListData> playerPhotoList;
	public List<PlayerPhoneData> playerPhoneList;
	public List<PlayerSmsData> playerSmsList0;
	public List<PlayerSmsData> playerSmsList1;
	public List<PlayerSmsData> playerSmsList2;
	public List<PlayerFriendData> playerFriendList;
	public List<PlayerPakcageData> playerPackageList;
	public List<PlayerZhenCangItemData> playerZhenCangItemDataList;
	public List<PlayerClothesData> playerClothesDataList;
	public List<PlayerPlotItemData> playerPlotItemData;
	public List<int> playerVideoNames;
	public List<PlayerStoryVideoData> playerStoryVideoData;
	public List<int> playerBuyVideoItem;

	public List<TestPlayerStoryVideoData>[] testPlayerSotryVideoData;
}

public class PlayerZhenCangItemData {
	public int id;
	public int girlID;
	public bool isBuy;
}

public class PlayerSmsData {
	public bool smsIsEnd;
	public long smsSendTime;
	public string smsStage;
	public List<int> smsData;
}
public class PlayerPhoneData {
	public string phoneStage;
	public List<int> phoneData;
}

public class PlayerFriendData {
	public string s_d; //id
	public int i_id;
	public long l_time;
	public bool r;
}

public class PlayerPakcageData {
	public int packageIndex;
	public bool isBuy;
}


public class PlayerSignData {
	/// <summary>
	/// Climbs to 6 and becomes -1 when a claim is taken at 6.
	/// </summary>
	public int signID;
	public long time;
	public bool isReceive;
}

public class PlayerBagItemData {
	public int itemID;
	/// <summary>
	/// A task's required item is spent only while itemNum is above 0.
	/// </summary>
	public int itemNum;
}

public class PlayerPlotItemData{
	public int itemID;
	public bool isBuy;
}

public class PlayerJobData {
	public int jobIndex;
	public int jobNum;
}

public class PlayerTaskData {
	/// <summary>
	/// taskNum drops by one when a task starts and comes back if the save is refused; taskAddNum is
	/// only checked for a value above 0.
	/// </summary>
	public int taskNum;
	public int taskAddNum;
}

public class PlayerVideoItemData {
	public int girlID;
	public int videoName;
	public bool isPlayed;
	public int State;

}

public class PlayerPhotoListData {
	public int photoListID;
	public List<PlayerPhotoData> photoData;
}

public class PlayerPhotoData {
	public int photoID;
	public bool isUnLock;
}

public class PlayerClothesData {
	public int indexId;
	public bool isBuy;
}

public class PlayerStoryVideoData{
	public string storyVideoName; // ID  story
	public bool canPlay;
}

public class TestPlayerStoryVideoData {
	public int videoIndex;
	public string storyVideoName; // ID  story
	public bool isPlay;
	public long unLockTime;
}
