	/// <summary>
	/// Resp subclass returning an array of FriendListData entries.
	/// </summary>
	public class FriendListResp : Resp
	{
		public FriendListData[] data;
	}
