/// <summary>
/// Same shop fields as ShopCoinInfo, with a GoodsItem_Cue as item.
/// </summary>
public class ShopCueInfo
{
	public int shopid;
	public int shoptype;
	public int pricetype;
	public int price;
	public int discount;
	public int num;
	public bool isHave;
	public GoodsItem_Cue item;
}
