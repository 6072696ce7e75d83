/// <summary>
/// Req subclass adding only the long tableid field.
/// </summary>
public class FinishStatusHeartbeatReq : Req
{
	public long tableid;                        //牌桌ID
}
