/// <summary>
/// Holds a long tournamentid plus an array of NewSyncTournamentsPlayerRoles.
/// </summary>
public class EnrollTournamentsRespData
{
	public long tournamentid;
	public NewSyncTournamentsPlayerRoles[] roles;
}
