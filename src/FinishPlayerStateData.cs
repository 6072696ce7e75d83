/// <summary>
/// Plain pair of a long uid and a boolean flag.
/// </summary>
public class FinishPlayerStateData
{
	public long uid;                            //玩家uid
	public bool isContinue;                     //是否继续
}
