/// <summary>
/// Req subclass carrying a long tournamentid, like CancelTournamentsReq.
/// </summary>
public class QuitTournamentsReq : Req
{
	public long tournamentid;
}
