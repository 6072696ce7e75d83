/// <summary>
/// Resp subclass returning an array of GetChargeInfoRespData entries.
/// </summary>
public class GetChargeInfoResp:Resp
{
	public GetChargeInfoRespData[] data;
}
