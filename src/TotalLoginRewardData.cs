/// <summary>
/// Same six reward fields as MailItemDrawData and GetWeekLoginRewardData.
/// </summary>
public class TotalLoginRewardData
{
	public int id;
	public string desc;
	public int type;
	public int gold;
	public int diamond;
	public string items;
}
