/// <summary>
/// Resp subclass with no data field; it adds nothing to Resp.
/// </summary>
public class FeedbackResp : Resp
{

}
