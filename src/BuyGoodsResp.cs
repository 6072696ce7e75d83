/// <summary>
/// Resp subclass whose payload is a single PlayerInfoRespData object.
/// </summary>
public class BuyGoodsResp:Resp
{
	public PlayerInfoRespData data;
}
