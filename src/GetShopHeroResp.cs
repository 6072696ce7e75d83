/// <summary>
/// Resp subclass wrapping a ShopHeroRespData, whose shops are NewItemInfo.
/// </summary>
public class GetShopHeroResp:Resp
{
	public ShopHeroRespData data;
}
