/// <summary>
/// Pairs an integer flag with a nested SearchOppenentRespData object.
/// </summary>
public class FinishStatusHeartbeatRespData
{
	public int flag;                            //0小局游戏，1-取消继续并退出
	public SearchOppenentRespData table;
}
