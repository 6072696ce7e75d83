/// <summary>
/// Plain item record; its id fields are lowercase itemid and itemtype, unlike AllItemFacesData.
/// </summary>
public class AllHeroData
{
	public int subtype;
	public string addtypedesc;
	public int itemid;
	public int itemtype;
	public string name;
	public string image;
}
