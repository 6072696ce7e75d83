/// <summary>
/// Purchase request keyed by shop and item.
/// </summary>
public class BuyGoodsReq:Req
{
	public int shopid;					//商店ID
	public int itemid;                  //物品ID
}
