/// <summary>
/// Resp subclass returning a boolean as data.
/// </summary>
public class SearchOppenentResp : Resp
{
	public bool data;
}
