/// <summary>
/// Req subclass carrying a long tableid and an array of NetPoint.
/// </summary>
public class RequestContinueReq : Req
{
	public long tableid;
	public NetPoint[] points;
}
