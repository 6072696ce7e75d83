/// <summary>
/// Req subclass carrying a long tournamentid.
/// </summary>
public class SyncTournamentsPlayerNumberReq : Req
{
	public long tournamentid;
}
