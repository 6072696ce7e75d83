/// <summary>
/// Leaderboard row; uid is the numeric key and userid the display id.
/// </summary>
public class RankPlayerInfo
{
	public long uid;                //玩家ID
	public string userid;           //用户ID
	public string nickname;         //昵称
	public int itemid;              //头像ID
	public int rank;                //玩家排名
	public int level;               //等级
	/// <summary>
	/// coins is an int here but long in FriendListData, so large balances may not fit.
	/// </summary>
	public int coins;               //金币数量
	public int tournamentPoints;    //巡回赛积分
	public int inputBalls;          //入袋数
    /// <summary>
    /// Face string, as in WatchPlayerHeadData.
    /// </summary>
    public string face;
}
