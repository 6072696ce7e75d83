/// <summary>
/// The data of a server answer that reports a result, such as ChangePlayerInfoResp.
/// </summary>
public enum GAME_ERROR_CODE
{
    SUCCESS = 0
}
