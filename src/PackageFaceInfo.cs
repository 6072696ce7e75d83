/// <summary>
/// Holds a long gid plus integer itemid, num and useflag.
/// </summary>
public class PackageFaceInfo
{
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
}
