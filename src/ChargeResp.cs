/// <summary>
/// Resp subclass wrapping one ChargeRespData object as its data.
/// </summary>
public class ChargeResp : Resp
{
	public ChargeRespData data;
}
