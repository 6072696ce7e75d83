/// <summary>
/// Resp subclass whose data is a plain string rather than an object.
/// </summary>
public class ChatResp : Resp
{
	public string data;
}
