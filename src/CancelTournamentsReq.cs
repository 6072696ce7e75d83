/// <summary>
/// Req subclass adding one long tournamentid field and nothing else.
/// </summary>
public class CancelTournamentsReq : Req
{
	public long tournamentid;
}
