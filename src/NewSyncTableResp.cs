/// <summary>
/// Resp subclass whose data is one NewSyncTableRespData object.
/// </summary>
public class NewSyncTableResp : Resp
{
	public NewSyncTableRespData data;					// 同步数据
}
