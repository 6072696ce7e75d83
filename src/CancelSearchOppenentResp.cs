/// <summary>
/// Resp subclass carrying a single boolean in its data field.
/// </summary>
public class CancelSearchOppenentResp : Resp
{
	public bool data;
}
