/// <summary>
/// Registration reply whose data is a plain string instead of a RegisterInfo record.
/// </summary>
public class RegisterResp : Resp
{
	public string data;


}
