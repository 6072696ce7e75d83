/// <summary>
/// Resp subclass whose data is one boolean.
/// </summary>
public class FriendAddResp : Resp
{
	public bool data;
}
