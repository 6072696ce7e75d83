/// <summary>
/// Req subclass with table, target, pocket and power values, plus NetPoints and arrays.
/// </summary>
public class HitBallReq: Req
{
	public long tableid;
	public int targetBall;
	public int pocketindex;
	public int power;
	public NetPoint cue;
	public NetPoint spin;
	public NetPoint white;
	public InputBall[] inputBall;
	public NetPoint[] points;
}
