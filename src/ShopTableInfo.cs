/// <summary>
/// Shop entry like ShopCoinInfo whose item is a GoodsItem_Table.
/// </summary>
public class ShopTableInfo
{
	public int shopid;
	public int shoptype;
	public int pricetype;
	public int price;
	public int discount;
	public int num;
	public bool isHave;
	public GoodsItem_Table item;
}
