/// <summary>
/// Pairs a long uid with an integer itemid.
/// </summary>
public class NewSyncTournamentsPlayerRoles
{
	public long uid;
	public int itemid;	
}
