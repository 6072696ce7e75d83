/// <summary>
/// Resp subclass returning an array of PackageCueInfo entries.
/// </summary>
public class GetPackageCueResp : Resp
{
	public PackageCueInfo[] data;
}
