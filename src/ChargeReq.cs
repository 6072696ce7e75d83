/// <summary>
/// Req subclass adding a single integer rechargeid field.
/// </summary>
public class ChargeReq : Req
{
	public int rechargeid;
}
