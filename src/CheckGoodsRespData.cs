/// <summary>
/// Plain record of three integers: num, itemid and useflag.
/// </summary>
public class CheckGoodsRespData
{
	public int num;
	public int itemid;
	public int useflag;
}
