/// <summary>
/// Resp subclass wrapping one TotalLoginRewardData object.
/// </summary>
public class GetTotalLoginRewardResp : Resp
{
	public TotalLoginRewardData data;
}
