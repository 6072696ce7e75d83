/// <summary>
/// Resp subclass wrapping a ShopCueRespData and its ShopCueInfo array.
/// </summary>
public class GetShopCueResp:Resp
{
	public ShopCueRespData data;
}
