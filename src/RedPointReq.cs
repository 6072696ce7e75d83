/// <summary>
/// 红点协议参数，没有
/// </summary>
public class RedPointReq : Req
{
}
