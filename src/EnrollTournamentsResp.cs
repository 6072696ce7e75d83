/// <summary>
/// Resp subclass wrapping one EnrollTournamentsRespData object.
/// </summary>
public class EnrollTournamentsResp: Resp
{
	public EnrollTournamentsRespData data;
}
