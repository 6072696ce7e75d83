/// <summary>
/// Req subclass naming one mail by a long mid, not an array.
/// </summary>
public class ReadMailReq : Req
{
	public long mid;
}
