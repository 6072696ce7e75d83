/// <summary>
/// Item goods; addvalue only applies to proficiency items.
/// </summary>
public class GoodsItem_Item
{
	/// <summary>
	/// Subtype codes are listed in the note beside it.
	/// </summary>
	public int subtype;  //小分类  球杆：1 球桌：2 道具：3 科目：4 人物小头像
	public int addvalue;  //增加的熟练度
	public int itemid;
	public string name;
	public string info;
}
