/// <summary>
/// Reply to character initialisation, carrying a bare PlayerInfo instead of the
/// role-plus-achievements bundle.
/// </summary>
public class InitCharacterResp : Resp
{
	public PlayerInfo data;

}
