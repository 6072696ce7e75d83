/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class GetCueInfoReq: Req
{
	public long tableid;
}
