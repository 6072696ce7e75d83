/// <summary>
/// Shop entry of integer prices and counts, an isHave flag and a GoodsItem_Coin.
/// </summary>
public class ShopCoinInfo
{
	public int shopid;
	public int shoptype;
	public int pricetype;
	public int price;
	public int discount;
	public int num;
	public bool isHave;
	public GoodsItem_Coin item;
}
