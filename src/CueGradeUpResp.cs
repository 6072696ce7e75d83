/// <summary>
/// Resp subclass returning one PackageCueInfo object in its data field.
/// </summary>
public class CueGradeUpResp : Resp 
{
	public PackageCueInfo data;
}
