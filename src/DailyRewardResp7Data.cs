/// <summary>
/// Holds a day-of-week integer and an array of Reward7Items entries.
/// </summary>
public class DailyRewardResp7Data
{
	public int weekOfDay;           //一周第几天
	public Reward7Items[] rewardItems;
}
