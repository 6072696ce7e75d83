/// <summary>
/// Resp subclass returning a PackageTableInfo array as its data.
/// </summary>
public class GetPackageTableResp : Resp
{
	public PackageTableInfo[] data;
}
