	/// <summary>
	/// Resp subclass whose data is an array of RankPlayerInfo, like RankResp.
	/// </summary>
	public class FriendRankingResp : Resp
	{
		public RankPlayerInfo[] data;
	}
