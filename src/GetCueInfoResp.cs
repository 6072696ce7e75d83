/// <summary>
/// Resp subclass wrapping one GetCueInfoRespData object.
/// </summary>
public class GetCueInfoResp: Resp
{
	public GetCueInfoRespData data;
}
