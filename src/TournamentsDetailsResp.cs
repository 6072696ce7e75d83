/// <summary>
/// Resp subclass whose data is a TournamentsRoundData wrapping the round details.
/// </summary>
public class TournamentsDetailsResp : Resp
{
	public TournamentsRoundData data;
}
