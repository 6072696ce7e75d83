	/// <summary>
	/// Friend leaderboard of one type.
	/// </summary>
	public class FriendRankingReq : Req
	{
		public int type;//排行类型 1:等级排行（等级+经验） 2:胜负点排行 3:入袋球排行
	}
