/// <summary>
/// Account record returned by login and account fill; accountid is a long, and creattime arrives as
/// a string.
/// </summary>
public class RegisterInfo
{
	public long accountid;     //账号ID

	public string userid;         //账号名称

	public string mac;         // MAC地址

	public string creattime;    // 注册时间


}
