/// <summary>
/// Reply to this login, returning the account record in the same RegisterInfo shape that account
/// fill uses.
/// </summary>
public class PPLoginResp : Resp
{
	public RegisterInfo data;
}
