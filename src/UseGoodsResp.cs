/// <summary>
/// Resp subclass returning a PlayerInfoRespData, the same payload as BuyGoodsResp.
/// </summary>
public class UseGoodsResp:Resp
{
	public PlayerInfoRespData data;
}
