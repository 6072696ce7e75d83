/// <summary>
/// Resp subclass whose data is an array of PackageHeroInfo.
/// </summary>
public class GetPackageHeroResp : Resp
{
	public PackageHeroInfo[] data;
}
