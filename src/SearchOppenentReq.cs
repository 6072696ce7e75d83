/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class SearchOppenentReq : Req
{
	public long tableid;
}
