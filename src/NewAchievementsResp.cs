/// <summary>
/// Resp subclass wrapping a single NewAchievementsRespData, not an array.
/// </summary>
public class NewAchievementsResp : Resp
{
	public NewAchievementsRespData data;
}
