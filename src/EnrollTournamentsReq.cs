/// <summary>
/// Req subclass with one integer ruleid, shaped like EnrollGameReq.
/// </summary>
public class EnrollTournamentsReq: Req
{
	public int ruleid;
}
