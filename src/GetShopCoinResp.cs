/// <summary>
/// Resp subclass wrapping a ShopCoinRespData, which holds the shops array.
/// </summary>
public class GetShopCoinResp:Resp
{
	public ShopCoinRespData data;
}
