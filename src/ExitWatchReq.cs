/// <summary>
/// Req subclass carrying one long tableid.
/// </summary>
public class ExitWatchReq : Req
{
	public long tableid;
}
