/// <summary>
/// 账户注册接口
/// </summary>
public class RegisterReq : Req
{
	
	/// <summary>
	/// The format rules exist only in these comments; the class itself checks nothing.
	/// </summary>
	public string username;//username 必传 账户名(4~12位a-z0-9字母以小写值为准)
	public string password;//必传  账户密码
	public string macid;//mac 必传 mac地址(android系统取mac)


}
