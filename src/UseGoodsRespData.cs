/// <summary>
/// Plain pair of integer num and integer itemid.
/// </summary>
public class UseGoodsRespData
{
	public int num;
	public int itemid;
}
