/// <summary>
/// Empty Req subclass; it adds no fields.
/// </summary>
public class GetChatReq : Req
{

}
