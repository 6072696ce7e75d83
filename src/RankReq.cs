/// <summary>
/// Req subclass with an integer type, shaped like FriendRankingReq.
/// </summary>
public class RankReq : Req
{
	public int type;                //排行类型
}
