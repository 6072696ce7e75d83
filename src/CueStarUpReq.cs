/// <summary>
/// Same shape as CueGradeUpReq: a Req with one long gid.
/// </summary>
public class CueStarUpReq:Req
{
	public long gid;
}
