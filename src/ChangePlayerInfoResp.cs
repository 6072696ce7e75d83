/// <summary>
/// Reply to a player info change; callers check that data is 0 before treating the change as
/// successful.
/// </summary>
public class ChangePlayerInfoResp : Resp
{
	public int data;  //更新信息 更新成功：0 更新失败：1
}
