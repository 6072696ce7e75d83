/// <summary>
/// Resp subclass wrapping one TournamentsTimeupRespData object.
/// </summary>
public class TournamentsTimeupResp : Resp
{
	public TournamentsTimeupRespData data;
}
