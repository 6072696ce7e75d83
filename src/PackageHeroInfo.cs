/// <summary>
/// Same as PackageFaceInfo, with an added integer subtype.
/// </summary>
public class PackageHeroInfo
{
	public int subtype;
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
