/// <summary>
/// Req subclass carrying one content string.
/// </summary>
public class FeedbackReq : Req
{
	public string content;
}
