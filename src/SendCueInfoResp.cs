/// <summary>
/// Resp subclass whose data is a single boolean.
/// </summary>
public class SendCueInfoResp: Resp
{
	public bool data;
}
