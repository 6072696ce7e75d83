/// <summary>
/// Reward record of id, desc, type, gold, diamond and an items string.
/// </summary>
public class MailItemDrawData
{
	public int id;
	public string desc;
	public int type;
	public int gold;
	public int diamond;
	public string items;
}
