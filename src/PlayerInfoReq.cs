/// <summary>
/// 业务 查看角色信息
/// </summary>
public class PlayerInfoReq : Req
{
	/// <summary>
	/// Declared as long, so role ids beyond the int range are carried unchanged.
	/// </summary>
	public long uid; 				// uid    角色id
}
