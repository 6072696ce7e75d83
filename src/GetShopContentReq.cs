/// <summary>
/// Req subclass with one integer shoptype, like GetPackageContentReq.
/// </summary>
public class GetShopContentReq:Req
{
	public int shoptype;
}
