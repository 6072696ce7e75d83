/// <summary>
/// Req subclass that adds no fields.
/// </summary>
public class TaskInfoReq:Req
{

}
