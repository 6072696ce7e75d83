/// <summary>
/// Plain cue item record adding grade, star and three integer stats.
/// </summary>
public class AllItemCueData
{
	public int Itemid;
	public int Itemtype;
	public string name;
	public string image;
	public string grade;
	public int star;
	public int power;
	public int line;
	public int spin;
}
