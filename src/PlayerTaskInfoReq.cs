/// <summary>
/// Req subclass adding no fields.
/// </summary>
public class PlayerTaskInfoReq : Req
{

}
