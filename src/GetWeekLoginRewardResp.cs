/// <summary>
/// Resp subclass wrapping one GetWeekLoginRewardData.
/// </summary>
public class GetWeekLoginRewardResp : Resp
{
	public GetWeekLoginRewardData data;
}
