/// <summary>
/// Task record of ids and integers, nesting an AllTasksData as taskInfo.
/// </summary>
public class PlayerTasksData
{
	public long id;
	public int tid;
	public int ttype;
	public int cuvalue;
	public int isaward;
	public AllTasksData taskInfo;
}
