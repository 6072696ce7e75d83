/// <summary>
/// Resp subclass whose data is a lone boolean result.
/// </summary>
public class CancelTournamentsResp: Resp
{
	public bool data;
}
