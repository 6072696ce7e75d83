/// <summary>
/// Resp subclass whose data is a RequestContinueRespData, not a NewSyncTableRespData.
/// </summary>
public class SyncTableResp : Resp
{
	public RequestContinueRespData data;				// 同步数据
}
