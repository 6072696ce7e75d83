/// <summary>
/// 选择游戏
/// </summary>
public class ChooseGameReq : Req
{
	/// <summary>
	/// This is sent as a plain int, so nothing here rejects values other than 0 and 1.
	/// </summary>
	public int gametype;        //游戏属性 计分：0 非计分：1
}
