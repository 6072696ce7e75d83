/// <summary>
/// Resp subclass returning an array of PackageFaceInfo entries.
/// </summary>
public class GetPackageFaceResp : Resp
{
	public PackageFaceInfo[] data;
}
