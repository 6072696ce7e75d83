/// <summary>
/// Uses an owned copy identified by gid.
/// </summary>
public class UseGoodsReq:Req
{
	public long gid;				//唯一标识
	public int itemid;                  //物品ID
}
