/// <summary>
/// Resp subclass returning a boolean as data.
/// </summary>
public class MissionCompleteResp:Resp
{
	public bool data;
}
