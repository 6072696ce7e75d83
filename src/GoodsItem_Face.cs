/// <summary>
/// Holds subtype, a long gid, and integer itemid, num and useflag.
/// </summary>
public class GoodsItem_Face
{
	public int subtype;
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
