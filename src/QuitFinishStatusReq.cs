/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class QuitFinishStatusReq : Req
{
	public long tableid;                        //牌桌ID
}
