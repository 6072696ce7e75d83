/// <summary>
/// Coin goods entry with subtype, itemid, addcoins, name and image fields.
/// </summary>
public class GoodsItem_Coin
{
	public int subtype;
	public int itemid;
	public int addcoins;
	public string name;
	public string image;
}
