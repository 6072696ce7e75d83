/// <summary>
/// Wraps a single PackageCueInfo, but unlike CueStarUpResp it is not a Resp subclass.
/// </summary>
public class CueStarUpData
{
	public PackageCueInfo data;
}
