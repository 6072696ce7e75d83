/// <summary>
/// Four AllTasksData arrays, mirroring PlayerTaskInfoRespData's DAY, WEEK, GROWTH and ACT.
/// </summary>
public class TaskInfoRespData
{
	public AllTasksData[] DAY; 
	public AllTasksData[] WEEK;
	public AllTasksData[] GROWTH;
	public AllTasksData[] ACT;
}
