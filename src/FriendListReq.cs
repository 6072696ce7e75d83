	/// <summary>
	/// Empty Req subclass that declares no fields.
	/// </summary>
	public class FriendListReq : Req
	{
	}
