/// <summary>
/// Req subclass carrying a long tableid and a message string.
/// </summary>
public class ChatReq : Req
{
	public long tableid;
	public string msg;
}
