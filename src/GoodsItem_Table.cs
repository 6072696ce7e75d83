/// <summary>
/// Table goods entry: a grade string plus gid, itemid, num and useflag.
/// </summary>
public class GoodsItem_Table
{
	public string grade;           //球桌图标
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
