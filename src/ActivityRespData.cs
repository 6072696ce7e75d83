/// <summary>
/// Plain field holder; begin and end times stay strings with no parsing here.
/// </summary>
public class ActivityRespData
{
	public int id;
	public string name;
	public string desc;
	public string begin_time;
	public string end_time;
	public string image_addr;
	public string image_name;
	public int click_link;
}
