/// <summary>
/// Resp subclass wrapping one SyncMailRespData and its mail list.
/// </summary>
public class SyncMailResp : Resp
{
	public SyncMailRespData data;
}
