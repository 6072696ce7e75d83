/// <summary>
/// Reply to the achievement list request. data holds three arrays of achievement entries, grouped
/// as type1, type2 and type3, and each entry carries its own progress and completion flag.
/// </summary>
public class AchievementsListResp : Resp
{
	public NewAchievementsTypeData data;
}

public class NewAchievementsTypeData
{
	public NewOneAchievementsData[] type1;
	public NewOneAchievementsData[] type2;
	public NewOneAchievementsData[] type3;
	
}

/// <summary>
/// 成就对应的数据
/// </summary>
public class NewOneAchievementsData
{
	public int id;//成就ID
	public string name;//成就名称
	public int type;//成就类型
	public string content;//成就基础描述
	public int value;//领取条件(如1/10)
	public bool isComplete;//该角色是否完成该成就 完成就是true 否则false
	public int currentValue;//当前消息值
	public int image;//成就图片
}
