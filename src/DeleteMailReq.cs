/// <summary>
/// Req subclass whose mids array lets several long ids go in one request.
/// </summary>
public class DeleteMailReq : Req
{
	public long[] mids;
}
