/// <summary>
/// Resp subclass whose data is a single boolean.
/// </summary>
public class DeleteMailResp : Resp
{
	public bool data;
}
