/// <summary>
/// Resp subclass wrapping one GetChatData message.
/// </summary>
public class GetChatResp : Resp
{
	public GetChatData data;
}
