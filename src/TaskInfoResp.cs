/// <summary>
/// Resp subclass wrapping one TaskInfoRespData with four task arrays.
/// </summary>
public class TaskInfoResp:Resp
{
	public TaskInfoRespData data;
}
