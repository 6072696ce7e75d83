/// <summary>
/// Four PlayerTasksData arrays named DAY, WEEK, GROWTH and ACT, like TaskInfoRespData.
/// </summary>
public class PlayerTaskInfoRespData
{
	public PlayerTasksData[] DAY;
	public PlayerTasksData[] WEEK;
	public PlayerTasksData[] GROWTH;
	public PlayerTasksData[] ACT;
}
