/// <summary>
/// 初始化角色
/// </summary>
public class InitCharacterReq : Req
{
	/// <summary>
	/// The token is the only input sent to initialise the character.
	/// </summary>
	public string token; //token
}
