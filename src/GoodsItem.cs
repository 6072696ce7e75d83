/// <summary>
/// Plain record of itemid, num and useflag, all integers.
/// </summary>
public class GoodsItem
{
	public int itemid;
	public int num;
	public int useflag;
}
