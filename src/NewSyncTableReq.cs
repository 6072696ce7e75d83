/// <summary>
/// Req subclass with just a long tableid field.
/// </summary>
public class NewSyncTableReq : Req
{
	public long tableid;			// 牌桌ID
}
