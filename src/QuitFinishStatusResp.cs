/// <summary>
/// Resp subclass declaring no data field.
/// </summary>
public class QuitFinishStatusResp : Resp 
{

}
