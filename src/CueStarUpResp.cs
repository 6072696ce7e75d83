/// <summary>
/// Resp subclass with a PackageCueInfo data field, shaped like CueGradeUpResp.
/// </summary>
public class CueStarUpResp : Resp
{
	public PackageCueInfo data;
}
