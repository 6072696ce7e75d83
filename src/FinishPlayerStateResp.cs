/// <summary>
/// Resp subclass whose data is one FinishPlayerStateData pair.
/// </summary>
public class FinishPlayerStateResp : Resp
{
	public FinishPlayerStateData data;
}
