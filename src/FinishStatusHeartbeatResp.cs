/// <summary>
/// Resp subclass wrapping a FinishStatusHeartbeatRespData with its flag and table.
/// </summary>
public class FinishStatusHeartbeatResp : Resp
{
	public FinishStatusHeartbeatRespData data;				
}
