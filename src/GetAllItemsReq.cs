/// <summary>
/// Req subclass with one integer field, shaped like ChargeReq.
/// </summary>
public class GetAllItemsReq:Req
{
	public int rechargeid;				//充值ID
}
