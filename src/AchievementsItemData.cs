/// <summary>
/// Pairs a NewAchievementsRespData with a flag, both set once through the constructor.
/// </summary>
public class AchievementsItemData
{
	public NewAchievementsRespData data;
	public bool isHave;

	public AchievementsItemData(NewAchievementsRespData data, bool isHave)
	{
		this.data = data;
		this.isHave = isHave;
	}
}
