/// <summary>
/// Req subclass sending table, power, three NetPoints, status, three max values and pocket.
/// </summary>
public class SendCueInfoReq: Req
{
	public long tableid;
	public int power;
	public NetPoint cue;
	public NetPoint spin;
	public NetPoint white;
	public int status;
	public int maxaim;
	public int maxspin;
	public int maxpower;
	public int pocketindex;
}
