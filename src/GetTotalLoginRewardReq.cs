/// <summary>
/// Req subclass sending one integer totalLoginDays value.
/// </summary>
public class GetTotalLoginRewardReq : Req
{
	public int totalLoginDays;
}
