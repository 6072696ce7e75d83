	/// <summary>
	/// Resp subclass returning a boolean data value.
	/// </summary>
	public class FriendGiveMoneyResp : Resp
	{
		public bool data;
	}
