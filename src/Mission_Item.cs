/// <summary>
/// Mission data for the task UI.
/// </summary>
public class Mission_Item
{
	public int missionId;				//任务ID
	public int missionType;				//任务类型
	public int missionRewardType;		//任务奖励类型
	public int missionRewardID;			//任务奖励Id
	public string missionRewardName;	//任务奖励名字
	public string missionInfo;			//任务描述
	/// <summary>
	/// The progress bar fills as missionBar over missionBarAll; a total of 0 must be guarded before
	/// dividing.
	/// </summary>
	public int missionBarAll;			//任务总数
	public int missionBar;				//任务进度
}
