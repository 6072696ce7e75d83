/// <summary>
/// Groups one DailyRewardResp7Data and one DailyRewardResp30Data object together.
/// </summary>
public class DailyRewardRespData
{
	public DailyRewardResp7Data weekLoginRewardItem;
	public DailyRewardResp30Data totalLoginRewardItem;
}
