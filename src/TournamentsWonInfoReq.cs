/// <summary>
/// Req subclass carrying a long tournamentid.
/// </summary>
public class TournamentsWonInfoReq: Req
{
	public long tournamentid;
}
