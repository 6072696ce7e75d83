/// <summary>
/// Holds the lookers array of WatchPlayerHeadData entries.
/// </summary>
public class WatchPlayerData
{
	public WatchPlayerHeadData[] lookers;
}
