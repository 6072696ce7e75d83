/// <summary>
/// Req subclass declaring no fields.
/// </summary>
public class WatchPlayerReq : Req
{

}
