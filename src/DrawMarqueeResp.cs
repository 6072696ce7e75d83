/// <summary>
/// Resp subclass wrapping one DrawMarqueeData object with its content string.
/// </summary>
public class DrawMarqueeResp : Resp
{
	public DrawMarqueeData data;
}
