/// <summary>
/// Holds a login day count and an array of Reward30Items entries.
/// </summary>
public class DailyRewardResp30Data
{
	public int totalLoginDays;          //总计登录天数
	public Reward30Items[] rewardItems;
}
