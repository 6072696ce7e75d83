/// <summary>
/// Resp subclass with a single boolean data field.
/// </summary>
public class RequestContinueResp : Resp
{
	public bool data;
}
