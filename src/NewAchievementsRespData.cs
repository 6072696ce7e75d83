/// <summary>
/// Plain record of an integer id, a name and content text.
/// </summary>
public class NewAchievementsRespData
{
	public int id;
	public string name;
	public string content;
}
