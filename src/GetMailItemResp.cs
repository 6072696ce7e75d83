/// <summary>
/// Resp subclass whose data is one boolean.
/// </summary>
public class GetMailItemResp : Resp
{
	public bool data;
}
