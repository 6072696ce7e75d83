/// <summary>
/// Reward entry with a day field; isGet is an integer, not a boolean.
/// </summary>
public class Reward30Items
{
	public int day;
	public int drawid;
	public int gold;
	public int diamond;
	public string items;
	public int isGet;
}
