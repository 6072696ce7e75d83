/// <summary>
/// Resp subclass carrying only a boolean data value.
/// </summary>
public class ContinueGameResp : Resp
{
	public bool data;
}
