/// <summary>
/// Resp subclass whose data is a plain string.
/// </summary>
public class WatchChatResp : Resp
{
	public string data;
}
