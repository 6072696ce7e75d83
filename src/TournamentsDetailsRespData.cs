/// <summary>
/// Three SearchOppenentRespData arrays named Final, Semi and Quarter.
/// </summary>
public class TournamentsDetailsRespData
{
	public SearchOppenentRespData[] Final;
	public SearchOppenentRespData[] Semi;
	public SearchOppenentRespData[] Quarter;
}
