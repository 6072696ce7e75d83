/// <summary>
/// An owned cue with its stats and upgrade costs; gid identifies this particular copy.
/// </summary>
public class PackageCueInfo
{
	/// <summary>
	/// exp runs toward upExp; reaching it lets the cue level up.
	/// </summary>
	public int exp;     //当前经验
	public int upExp;   //升级经验
	public int star;    //等级
	public string grade;    //等级对应的图标
	public string gradeMax; //最高等级对应的图标
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
	/// <summary>
	/// Current stats; the *Add fields are the gain on the next upgrade, and the *Max fields are the
	/// cap.
	/// </summary>
	public int power;   //力量
	public int spin;    //精准
	public int line;     //稳定
	public int powerAdd;   //力量增加
	public int spinAdd;    //精准增加
	public int lineAdd;     //稳定增加
	public int powerMax;     //力量上限
	public int spinMax;      //准星上限
	public int lineMax;      //稳定上限
	/// <summary>
	/// Either cost may be zero when the upgrade uses only the other currency.
	/// </summary>
	public int needGold;  //升级需要金币
	public int needDiamond;   //升级需要钻石
}
