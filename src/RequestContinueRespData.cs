/// <summary>
/// Turn state after a shot, including the trajectory and the game status.
/// </summary>
public class RequestContinueRespData
{
	/// <summary>
	/// The uid of the player who shoots next.
	/// </summary>
	public long cuplayeruid;		//当前轮到的玩家
	public long tableid;			//牌桌ID
	public PlayerInfo winner;		// 获胜者 0x00时为0平
	public WonInfo won;				// 获胜者金币信息之前是数组
	public MoveVector moveVector;			// 轨迹
	public Message message;			// 信息
	public int status;				// 当前状态 （正常游戏 游戏结束 OT）
}
