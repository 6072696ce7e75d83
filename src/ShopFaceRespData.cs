/// <summary>
/// Wraps a shops array of ShopFaceInfo entries.
/// </summary>
public class ShopFaceRespData
{
	public ShopFaceInfo[] shops;
}
