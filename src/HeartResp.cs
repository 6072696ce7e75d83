/// <summary>
/// 心跳请求网关保持KeepAlive
/// </summary>
public class HeartResp : Resp
{

}
