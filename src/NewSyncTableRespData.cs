/// <summary>
/// Full table snapshot used to rebuild a match; the ending fields only matter once the match is
/// over.
/// </summary>
public class NewSyncTableRespData
{
	public long cuplayeruid;						//当前轮到的玩家
	/// <summary>
	/// Spelled tableId here but tableid in the requests, so the serializer must match the case
	/// exactly.
	/// </summary>
	public long tableId;							//牌桌ID
	public int cuIndex;							//当前击球次数
	public int turnsSec;							//当前局数
	public bool isSync;								//是否同步数据
	public bool isFree;								//是否免费
	public int status;                              //当前状态 （正常游戏 游戏结束 OT）
	public int voiceRoomId;							//聊天ID
	public long endingCoins;                        //本局牌桌输赢
	public int endingTurns;                         //本局多少盘
	public bool endingIsAllin;						//本局是否是Allin 赛
	public bool endingIsOver;						//本局是否结束
	public PlayerInfo winner;						// 获胜者 0x00时为0平
	/// <summary>
	/// Players at the table in seat order; the client indexes turns with it.
	/// </summary>
	public PlayerInfo[] roles;                      //游戏玩家列表
	/// <summary>
	/// One entry per ball, with its position and whether it is pocketed.
	/// </summary>
	public NewSyncBallData[] balls;                 //同步球数据
	public bool isDiff;                             //true娱乐，false小局比赛
	public bool isFirstHit;							//是否第一次击球
	/// <summary>
	/// Only filled on the first sync, as the note beside it says; otherwise it may be null.
	/// </summary>
	public int[] inPocketNumbers;					//已经入袋的球（第一次的时候有这个值）
	public WonInfo won;								// 获胜者金币信息之前是数组
}
