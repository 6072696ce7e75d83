/// <summary>
/// Holds the shops array of ShopCoinInfo entries.
/// </summary>
public class ShopCoinRespData
{
	public ShopCoinInfo[] shops;
}
