/// <summary>
/// Resp subclass wrapping one WatchPlayerData, as GetWatchPlayerResp does.
/// </summary>
public class WatchPlayerResp : Resp
{
	public WatchPlayerData data;
}
