/// <summary>
/// Resp subclass whose data field holds an array of ActivityRespData entries.
/// </summary>
public class ActivityResp : Resp
{
	public ActivityRespData[] data;
}
