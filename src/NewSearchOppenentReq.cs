/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class NewSearchOppenentReq : Req
{
	public long tableid;
}
