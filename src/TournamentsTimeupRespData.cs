/// <summary>
/// Holds a long tableid, an int cuplayeruid, a PlayerInfo winner and WonInfo.
/// </summary>
public class TournamentsTimeupRespData
{
	public long tableid;
	public int cuplayeruid;
	public PlayerInfo winner;
	public WonInfo won;
}
