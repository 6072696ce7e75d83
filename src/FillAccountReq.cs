/// <summary>
/// 账户补充接口
/// </summary>
public class FillAccountReq : Req
{

	/// <summary>
	/// The length and character rules are stated only in these comments; nothing in this class
	/// enforces them.
	/// </summary>
	public string userid;		//必传 账户名(4~12位a-z0-9字母以小写值为准)
	public string passwd;		//必传，密码（6~15位）
	public string macaddr;		//必传，mac地址


}
