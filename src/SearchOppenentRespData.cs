/// <summary>
/// Table status, table id, a long winnerPlayer and a PlayerInfo array.
/// </summary>
public class SearchOppenentRespData
{
	public int tableStatus;
	public long tableID;
	public long winnerPlayer;
	public PlayerInfo[] roles;
}
