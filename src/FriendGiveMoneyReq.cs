	/// <summary>
	/// Req subclass with the same single long targetUid as FriendAddReq.
	/// </summary>
	public class FriendGiveMoneyReq : Req
	{
		public long targetUid;
	}
