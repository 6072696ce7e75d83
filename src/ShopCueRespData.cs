/// <summary>
/// Holds a shops array of ShopCueInfo entries.
/// </summary>
public class ShopCueRespData
{
	public ShopCueInfo[] shops;
}
