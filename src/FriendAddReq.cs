/// <summary>
/// Req subclass carrying one long targetUid.
/// </summary>
public class FriendAddReq : Req
{
	public long targetUid;
}
