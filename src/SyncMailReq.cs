/// <summary>
/// Req subclass with no fields of its own.
/// </summary>
public class SyncMailReq : Req
{

}
