/// <summary>
/// Holds a shops array of ShopItemInfo entries.
/// </summary>
public class ShopItemRespData
{
	public ShopItemInfo[] shops;
}
