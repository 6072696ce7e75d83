/// <summary>
/// Req subclass adding a single integer shoptype.
/// </summary>
public class GetPackageContentReq:Req
{
	public int shoptype; 
}
