/// <summary>
/// 业务 更改角色信息
/// </summary>
public class ChangePlayerInfoReq : Req
{
	/// <summary>
	/// Besides the profile fields, the client sends its own money, exp and level values in this
	/// request.
	/// </summary>
	public long pid; //角色id
	public string nickname; //昵称
	public int sex; //性别
	public int face; //脸型
	public string data;  //string类型，保存本地数据
	public int money;  //玩家的金币数量
	public int exp;  //玩家的经验值
	public int level;  //玩家的等级
}
