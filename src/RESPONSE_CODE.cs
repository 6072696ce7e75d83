/// <summary>
/// Header.code of a server answer.
/// </summary>
public enum RESPONSE_CODE
{
    SUCCESS = 0
}
