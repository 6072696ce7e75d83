/// <summary>
/// Wraps a WatchChatDispatcherData but, unlike its neighbours, does not extend Resp.
/// </summary>
public class WatchChatDispatcherResp
{
	public WatchChatDispatcherData data;
}
