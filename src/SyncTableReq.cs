/// <summary>
/// Req subclass carrying only a long tableid.
/// </summary>
public class SyncTableReq : Req	
{
	public long tableid;			// 牌桌ID
}
