/// <summary>
/// Resp subclass wrapping a DailyRewardRespData, which nests two reward blocks.
/// </summary>
public class DailyRewardResp : Resp
{
	public DailyRewardRespData data;
}
