/// <summary>
/// Holds a table id, a sender uid and the message string.
/// </summary>
public class GetChatData
{
	public long tableid;
	public long sendUid;
	public string msg;
}
