/// <summary>
/// Resp subclass wrapping one PlayerTaskInfoRespData grouping.
/// </summary>
public class PlayerTaskInfoResp : Resp
{
	public PlayerTaskInfoRespData data;
}
