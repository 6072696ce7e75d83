/// <summary>
/// Task record whose times are strings and whose reward is a MailItemDrawData.
/// </summary>
public class AllTasksData
{
	public int id;
	public string name;
	public string desc;
	public int types;
	public int t_value;
	public string begin_time;
	public string end_time;
	public MailItemDrawData itemDraw;
}
