/// <summary>
/// Holds a long gid with integer itemid, num and useflag.
/// </summary>
public class PackageItemInfo
{
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
