/// <summary>
/// Pairs a long uid with a message string.
/// </summary>
public class TournamentMsg
{
	public long uid;
	public string msg;
}
