/// <summary>
/// Shop entry like ShopCoinInfo whose item is a GoodsItem_Item.
/// </summary>
public class ShopItemInfo
{
	public int shopid;
	public int shoptype;
	public int pricetype;
	public int price;
	public int discount;
	public int num;
	public bool isHave;
	public GoodsItem_Item item;
}
