/// <summary>
/// Resp subclass returning an array of CheckGoodsRespData records.
/// </summary>
public class CheckGoodsResp:Resp
{
	public CheckGoodsRespData[] data;
}
