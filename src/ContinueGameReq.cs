/// <summary>
/// Req subclass naming a table by its long tableid.
/// </summary>
public class ContinueGameReq : Req
{
	public long tableid;
}
