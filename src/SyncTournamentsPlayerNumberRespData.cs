/// <summary>
/// Holds only an array of NewSyncTournamentsPlayerRoles entries.
/// </summary>
public class SyncTournamentsPlayerNumberRespData
{
	public NewSyncTournamentsPlayerRoles[] roles;
}
