/// <summary>
/// Pairs a command id and status with a payload of any Resp-derived type.
/// </summary>
public class ResultInfo
{
    public int cmdid;
    public int status;
    public Resp data;
}
