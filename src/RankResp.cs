/// <summary>
/// Resp subclass returning an array of RankPlayerInfo entries.
/// </summary>
public class RankResp:Resp
{
	public RankPlayerInfo[] data;
}
