/// <summary>
/// Its shops array is NewItemInfo, unlike the other Shop RespData classes.
/// </summary>
public class ShopHeroRespData
{
	public NewItemInfo[] shops;
}
