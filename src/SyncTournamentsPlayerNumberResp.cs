/// <summary>
/// Resp subclass wrapping one SyncTournamentsPlayerNumberRespData object.
/// </summary>
public class SyncTournamentsPlayerNumberResp : Resp
{
	public SyncTournamentsPlayerNumberRespData data;
}
