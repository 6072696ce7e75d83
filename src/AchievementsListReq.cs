/// <summary>
/// 成就列表
/// </summary>
public class AchievementsListReq : Req
{

}
