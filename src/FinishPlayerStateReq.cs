/// <summary>
/// Req subclass carrying a long tableid only.
/// </summary>
public class FinishPlayerStateReq : Req
{
	public long tableid;
}
