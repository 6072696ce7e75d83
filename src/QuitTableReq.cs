/// <summary>
/// Req subclass with one long tableid field.
/// </summary>
public class QuitTableReq : Req
{
	public long tableid;
}
