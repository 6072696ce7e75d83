/// <summary>
/// Resp subclass whose data is only a boolean.
/// </summary>
public class HitBallResp : Resp
{
	public bool data;
}
