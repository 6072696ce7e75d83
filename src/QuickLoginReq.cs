/// <summary>
/// 账户快速登陆接口
/// </summary>
public class QuickLoginReq : Req
{
    /// <summary>
    /// username and password are optional, so a request may carry only the device id and the
    /// profile fields.
    /// </summary>
    public string username;//username可选参 账户名称
    public string password;//password可选参 密码
    public string macid;//mac地址
    public string nickname;//昵称
    public string identity;//身份证
    public string name;//真实姓名
    public string phone;//电话
}
