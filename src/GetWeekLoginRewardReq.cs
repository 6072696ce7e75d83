/// <summary>
/// Req subclass declaring no fields.
/// </summary>
public class GetWeekLoginRewardReq : Req
{

}
