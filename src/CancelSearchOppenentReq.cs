/// <summary>
/// Empty Req subclass; it adds no fields of its own.
/// </summary>
public class CancelSearchOppenentReq : Req
{
}
