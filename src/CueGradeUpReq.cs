/// <summary>
/// Req subclass that carries a long gid and nothing else.
/// </summary>
public class CueGradeUpReq : Req
{
	public long gid;
}
