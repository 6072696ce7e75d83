/// <summary>
/// 创建新角色
/// </summary>
public class GenerateCharacterReq : Req
{
	public string token ;  //token
	public string nickname;  //nickname    昵称%16且不含特殊字符
	/// <summary>
	/// Defaults of 0 give a male character with the first face when the caller leaves these fields
	/// unset.
	/// </summary>
	public int sex = 0;  		//man 0 female 1 sex     性别%22：男(0)  女(1)
	public int face = 0;  		//jr 默认为0 为数值类型值为0到4   cof 0到4          脸型%4
}
