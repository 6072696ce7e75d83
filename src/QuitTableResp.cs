/// <summary>
/// Resp subclass with a boolean data result.
/// </summary>
public class QuitTableResp : Resp
{
	public bool data;
}
