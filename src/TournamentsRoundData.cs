/// <summary>
/// Wraps a single TournamentsDetailsRespData under the name round.
/// </summary>
public class TournamentsRoundData
{
	public TournamentsDetailsRespData round;
}
