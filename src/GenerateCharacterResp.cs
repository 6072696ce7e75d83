/// <summary>
/// Reply to character creation, returning the same role, achievement and goods bundle as the player
/// info query.
/// </summary>
public class GenerateCharacterResp :Resp {

	public PlayerInfoRespData data;
	
}
