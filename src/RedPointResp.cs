/// <summary>
/// Reply listing red-dot counts per feature; each field is positive when that area has something
/// pending and 0 otherwise.
/// </summary>
public class RedPointResp : Resp
{
	public RedPointData data;
}

public class RedPointData
{
	public int mail;        //数值类型，0为没有新邮件；大于0为有邮件
	public int task;            //数值类型，0为没有新任务；大于0为有任务
	public int bag;             //数值类型，0为背包没有新物品；大于0为有物品
	public int achievement;     //数值类型，0为没有新成就可领取；大于0为有成就可领取
	public int activity;        //数值类型，0为没有过期的活动没领取；大于0为有奖励活动未领取
}
