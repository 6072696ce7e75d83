/// <summary>
/// Req subclass carrying one long id.
/// </summary>
public class MissionCompleteReq:Req
{
	public long id;
}
