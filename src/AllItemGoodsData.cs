/// <summary>
/// Plain item record like AllItemFacesData plus an integer addvalue.
/// </summary>
public class AllItemGoodsData
{
	public int Itemid;
	public int Itemtype;
	public string name;
	public string image;
	public int subtype;
	public int addvalue;
}
