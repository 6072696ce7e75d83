/// <summary>
/// 心跳请求网关保持KeepAlive参数必传  请求参数 Request Value 必选/非必选 说明
/// </summary>
public class HeartReq : Req
{

}
