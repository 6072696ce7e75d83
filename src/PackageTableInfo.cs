/// <summary>
/// PackageItemInfo's four fields plus a grade string.
/// </summary>
public class PackageTableInfo
{
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
	public string grade;
}
