/// <summary>
/// Resp subclass whose data is a boolean.
/// </summary>
public class ReadMailResp : Resp 
{
	public bool data;
}
