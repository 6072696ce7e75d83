/// <summary>
/// Reply to the player info query; data bundles the role, its earned achievement ids and its
/// purchased goods.
/// </summary>
public class PlayerInfoResp : Resp
{
	public PlayerInfoRespData data;
}

public class PlayerInfoRespData
{
	public PlayerInfo role;
	public AchievementsAcquired[] achievement;//已获得的成就
	public GoodsItem[] goods;//已经购买的
}

public class AchievementsAcquired//已获得的成就
{
	public int achievementid;
}
