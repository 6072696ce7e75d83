/// <summary>
/// Empty Req subclass, declaring no fields beyond those Req has.
/// </summary>
public class DailyRewardReq : Req
{

}
