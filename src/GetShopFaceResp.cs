/// <summary>
/// Resp subclass wrapping a ShopFaceRespData and its ShopFaceInfo array.
/// </summary>
public class GetShopFaceResp:Resp
{
	public ShopFaceRespData data;
}
