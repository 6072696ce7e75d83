/// <summary>
/// Resp subclass with a single boolean data field.
/// </summary>
public class ExitWatchResp : Resp
{
	public bool data;
}
