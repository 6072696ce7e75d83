/// <summary>
/// Same five fields as GoodsItem_Face: subtype, gid, itemid, num, useflag.
/// </summary>
public class GoodsItem_Hero
{
	public int subtype;
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
