/// <summary>
/// Resp subclass returning one boolean.
/// </summary>
public class QuitTournamentsResp : Resp
{
	public bool data;
}
