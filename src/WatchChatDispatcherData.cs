/// <summary>
/// Same three fields as GetChatData: tableid, sendUid and msg.
/// </summary>
public class WatchChatDispatcherData
{
	public long tableid;
	public long sendUid;
	public string msg;
}
