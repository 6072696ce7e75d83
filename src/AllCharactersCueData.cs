/// <summary>
/// Plain record of item id, type, name, image and subtype, with no behaviour.
/// </summary>
public class AllCharactersCueData
{
	public int Itemid;
	public int Itemtype;
	public string name;
	public string image;
	public int subtype;
}
