/// <summary>
/// Plain item record holding id, type, name, image and subtype.
/// </summary>
public class AllItemFacesData
{
	public int Itemid;
	public int Itemtype;
	public string name;
	public string image;
	public int subtype;
}
