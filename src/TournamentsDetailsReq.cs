/// <summary>
/// Req subclass carrying a long tournamentid.
/// </summary>
public class TournamentsDetailsReq: Req
{
	public long tournamentid;
}
