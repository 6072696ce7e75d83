/// <summary>
/// Resp subclass whose data is an array of PackageItemInfo.
/// </summary>
public class GetPackageItemResp : Resp
{
	public PackageItemInfo[] data;
}
