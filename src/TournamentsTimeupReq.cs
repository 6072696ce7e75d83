/// <summary>
/// Req subclass carrying a long tableid.
/// </summary>
public class TournamentsTimeupReq: Req
{
	public long tableid;
}
