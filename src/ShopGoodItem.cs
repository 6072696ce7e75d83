/// <summary>
/// Field-only record for one shop entry with its price, count and level.
/// </summary>
public class ShopGoodItem
{
    public long goodsuuid;
    public long goodsid;
    public string img;
    public string title;
    public short mtype;
    public int price;
    public int count;
    public int level;
}
