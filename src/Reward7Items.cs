/// <summary>
/// Same as Reward30Items but without the day field.
/// </summary>
public class Reward7Items
{
	public int drawid;
	public int gold;
	public int diamond;
	public string items;
	public int isGet;
}
