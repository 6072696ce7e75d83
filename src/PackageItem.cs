/// <summary>
/// Like PackageItemInfo but without a gid: itemid, num and useflag.
/// </summary>
public class PackageItem
{
	public int itemid;
	public int num;
	public int useflag;
}
