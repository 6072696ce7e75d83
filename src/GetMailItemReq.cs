/// <summary>
/// Req subclass with a mids array, shaped like DeleteMailReq.
/// </summary>
public class GetMailItemReq : Req
{
	public long[] mids;
}
