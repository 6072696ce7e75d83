/// <summary>
/// Shot outcome pushed after a hit.
/// </summary>
public class HitBallRespData
{
	public long cuplayeruid;		//当前轮到的玩家
	public long tableid;			//牌桌ID
	public PlayerInfo winner;		// 获胜者 0x00时为0平
	public WonInfo won;				// 获胜者金币信息
}
