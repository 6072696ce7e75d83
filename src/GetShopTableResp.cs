/// <summary>
/// Resp subclass wrapping a ShopTableRespData and its ShopTableInfo array.
/// </summary>
public class GetShopTableResp:Resp
{
	public ShopTableRespData data;
}
