/// <summary>
/// Resp subclass carrying a boolean as its data.
/// </summary>
public class EnrollGameResp : Resp
{
	public bool data;
}
