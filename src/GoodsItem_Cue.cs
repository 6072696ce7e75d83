/// <summary>
/// A cue in the shop; it carries the same stat set as PackageCueInfo.
/// </summary>
public class GoodsItem_Cue
{
	public int exp;     //当前经验
	public int upExp;   //升级经验
	/// <summary>
	/// The base values; the *Add fields are the upgrade gains and the *Max fields the caps.
	/// </summary>
	public int power;   //力量
	public int spin;    //精准
	public int line;     //稳定
	public int lineAdd;     //稳定加成
	public int spinAdd;     //精准加成
	public int powerAdd;    //力量加成
	public int star;    //等级
	public string grade;    //等级图标
	public int lineMax;     //稳定上限
	public int spinMax;     //准星上限
	public int powerMax;     //力量上限
	public string gradeMax; //最高等级图标
	public int needGold;  //升级需要金币
	public int needDiamond;   //升级需要钻石
	public long gid;
	public int itemid;
	public int num;
	public int useflag;
	public string name;
}
