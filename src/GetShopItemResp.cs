/// <summary>
/// Resp subclass wrapping a ShopItemRespData and its ShopItemInfo array.
/// </summary>
public class GetShopItemResp:Resp
{
	public ShopItemRespData data;
}
