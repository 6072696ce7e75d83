/// <summary>
/// Ball state on a snapshot; coordinates are integers, so the sender scales positions.
/// </summary>
public class NewSyncBallData
{
	public int number;								//球号
	public bool isInPocket;							//是否入袋
	/// <summary>
	/// Defaults to 0, meaning no player has pocketed this ball yet.
	/// </summary>
	public long inputUid = 0;						//当前球放入玩家UID
	public int mXcoord;								//x坐标
	public int mYcoord;								//y坐标
}
