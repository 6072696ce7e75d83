/// <summary>
/// Resp subclass whose data is a WonInfo object directly.
/// </summary>
public class TournamentsWonInfoResp: Resp
{
	public WonInfo data;
}
