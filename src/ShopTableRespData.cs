/// <summary>
/// Holds a shops array of ShopTableInfo entries.
/// </summary>
public class ShopTableRespData
{
	public ShopTableInfo[] shops;
}
