/// <summary>
/// Resp subclass with a boolean data field.
/// </summary>
public class OpenWatchResp : Resp
{
	public bool data;
}
