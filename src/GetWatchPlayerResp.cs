/// <summary>
/// Resp subclass wrapping a WatchPlayerData with its lookers array.
/// </summary>
public class GetWatchPlayerResp : Resp
{
	public WatchPlayerData data;
}
