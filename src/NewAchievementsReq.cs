/// <summary>
/// Empty Req subclass with no fields.
/// </summary>
public class NewAchievementsReq : Req
{

}
