/// <summary>
/// Req subclass with a long tableid and msg, shaped like ChatReq.
/// </summary>
public class WatchChatReq : Req
{
	public long tableid;
	public string msg;
}
