/// <summary>
/// Req subclass adding a single integer ruleid.
/// </summary>
public class EnrollGameReq : Req
{
	public int ruleid;
}
