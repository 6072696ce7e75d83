/// <summary>
/// Reply to the account fill request, carrying the resulting account record as a RegisterInfo.
/// </summary>
public class FillAccountResp : Resp
{
	public RegisterInfo data;

}
