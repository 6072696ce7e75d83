/// <summary>
/// Req subclass with an empty body; it declares no fields.
/// </summary>
public class CheckGoodsReq:Req
{

}
