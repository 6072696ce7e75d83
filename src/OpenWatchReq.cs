/// <summary>
/// Req subclass carrying a long tableid, like ExitWatchReq.
/// </summary>
public class OpenWatchReq : Req
{
	public long tableid;
}
