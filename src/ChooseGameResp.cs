/// <summary>
/// Resp subclass whose data is an array of GameInfo objects.
/// </summary>
public class ChooseGameResp : Resp
{
	public GameInfo[] data;
}
