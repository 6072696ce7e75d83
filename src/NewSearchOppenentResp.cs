/// <summary>
/// Resp subclass wrapping a NewSyncTableRespData, the same type NewSyncTableResp uses.
/// </summary>
public class NewSearchOppenentResp: Resp
{
	public NewSyncTableRespData data;				// 同步数据
}
