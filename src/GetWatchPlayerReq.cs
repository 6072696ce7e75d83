/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class GetWatchPlayerReq : Req
{
	public long tableid;
}
