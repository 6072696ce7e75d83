/// <summary>
/// Pairs a long uid with a face string.
/// </summary>
public class WatchPlayerHeadData
{
    public long uid;
	public string face;
}
